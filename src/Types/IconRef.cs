/*
 * Stores the GUID of a UI element used as an icon and resolves it lazily to the element
 * definition, caching the result until the GUID is changed.
 */
using System;
using SeltaVel.Modding.Containers;
using Newtonsoft.Json;

namespace SeltaVel.Modding.Types
{
    public abstract class IconRef
    {
        /// <summary>
        /// JsonProperty lets the serialiser set this through the non-public setter.
        /// </summary>
        [JsonProperty]
        public Guid IconGuid { get; protected set; }

        public void Set(Guid id)
        {
            IconGuid = id;
            // Dropping the cached element makes the next LinkedUiElement read look up the new
            // GUID.
            _linkedUiElement = null;
        }

        public void Set(UiElementDefinition id)
        {
            Set(id.ComponentId.Guid);
        }

        public bool Is(Guid id)
        {
            return IconGuid == id;
        }

        public bool Is(UiElementDefinition id)
        {
            return Is(id.ComponentId.Guid);
        }

        [JsonIgnore]
        public UiElementDefinition LinkedUiElement
        {
            get
            {
                if (_linkedUiElement == null)
                    _linkedUiElement = Configured.i.Get<UiElements>().GetTex(IconGuid);

                return _linkedUiElement;
            }
        }

        [JsonIgnore]
        private UiElementDefinition _linkedUiElement = null;
    }
}
