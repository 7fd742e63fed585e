using System;

namespace SeltaVel.Localisation.Widgets
{
    /// <summary>
    /// Marks a synced variable whose name and description are localisable texts.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class LocalVariableScrapedAttribute : Attribute
    {
        public LocalVariableScrapedAttribute(uint id, string tagAndKey, string name, string description)
        {
        }
    }
}
