/*
 * Base for a link between two components: two component-id references, created empty so neither
 * starts null, plus a runtime FromLink that JSON skips.
 */
using SeltaVel.Core.Id;
using Newtonsoft.Json;

namespace SeltaVel.Modding.Types.Linking
{
    public abstract class AbstractSubscription <T>
    {
        public ReferenceToComponentId ToReference   { get; set; }
        public ReferenceToComponentId FromReference { get; set; }

        [JsonIgnore]
        public T FromLink { get; set; }

        public AbstractSubscription()
        {
            ToReference   = new ReferenceToComponentId();
            FromReference = new ReferenceToComponentId();
        }
    }
}
