/*
 * A mod component holding a list of subscriptions; after loading, and after the base class's own
 * post-load work, it registers each subscription's To and From references with the linker.
 */
using System.Collections.Generic;
using SeltaVel.Core.Id;

namespace SeltaVel.Modding.Types.Linking
{
    public class LinkerModComponent <T, TLink> : ModComponentAbstract where T : AbstractSubscription <TLink>
    {
        public List <T> Subscriptions { get; set; }
        public int      SubscriptionCount => Subscriptions.Count;



        public LinkerModComponent()
        {
            Subscriptions = new List <T>();
        }


        public override void PostLoadInitiate(ConfigurationManagerComponentLinker linker)
        {
            base.PostLoadInitiate(linker);

            // Each subscription makes two registrations, so 4 subscriptions mean 8 calls; an empty
            // list registers nothing.
            for (int a = 0; a < SubscriptionCount; a++)
            {
                linker.AddReferenceToComponent(Subscriptions[a].ToReference);
                linker.AddReferenceToComponent(Subscriptions[a].FromReference);
            }
        }
    }
}
