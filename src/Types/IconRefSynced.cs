/*
 * Same icon reference as IconRef, but built on a prototype system, with the GUID held in a Var
 * marked by a localised-name attribute.
 */
using System;
using SeltaVel.Core.Serialisation.Parameters.Prototypes;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Localisation.Widgets;
using SeltaVel.Modding.Containers;
using Newtonsoft.Json;

namespace SeltaVel.Modding.Types
{
    public abstract class IconRefSynced : PrototypeSystem
    {
        public static ILocFile _locFile = Loc.GetFile("Modding_Types_IconRefSynced");

        /// <summary>
        /// uniqueId is passed unchanged to the prototype base.
        /// </summary>
        protected IconRefSynced(uint uniqueId) : base(uniqueId)
        {
        }

        [LocalVariableScraped(0U, "###Modding_Types_IconRefSynced.Attribute_IconGuid", "Icon GUID", "The GUID of the icon")]
        public Var<Guid> IconGuid { get; set; } = new Var<Guid>(Guid.Empty);

        public void Set(Guid id)
        {
            // Writes through the Var's Us member instead of replacing the Var, then clears the
            // cache so the next lookup uses the new GUID.
            IconGuid.Us = id;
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
                // A null result is not cached, so a GUID with no matching element is looked up
                // again on every read.
                if (_linkedUiElement == null)
                    _linkedUiElement = Configured.i.Get<UiElements>().GetTex(IconGuid);

                return _linkedUiElement;
            }
        }

        [JsonIgnore]
        private UiElementDefinition _linkedUiElement = null;
    }
}
