/*
 * Defines the Wellbeing component's named color keys. Each key pairs the group name "Wellbeing"
 * with its property's own name and a default System.Drawing color. Because these are
 * expression-bodied properties, every read builds a new ColorKey rather than returning a stored
 * one.
 */
namespace Component.Wellbeing.NormeVan
{
    public class ColorKeys
    {
        /// <summary>
        /// nameof(Wellbeing) yields the namespace segment "Wellbeing", so all keys share that group
        /// string. nameof on each property yields the key name, so renaming a property changes the
        /// key it reads.
        /// </summary>
        public static Component.Contracts.Models.ColorKey PrimaryTextColor => new Component.Contracts.Models.ColorKey(nameof(Wellbeing), nameof(PrimaryTextColor), System.Drawing.Color.White);

        /// <summary>
        /// FromArgb with three arguments sets red, green and blue and leaves alpha at 255, so every
        /// default here is fully opaque.
        /// </summary>
        public static Component.Contracts.Models.ColorKey SecondaryTextColor =>
            new Component.Contracts.Models.ColorKey(nameof(Wellbeing), nameof(SecondaryTextColor), System.Drawing.Color.FromArgb(40, 40, 40));

        public static Component.Contracts.Models.ColorKey ControlBackgroundColor =>
            new Component.Contracts.Models.ColorKey(nameof(Wellbeing), nameof(ControlBackgroundColor), System.Drawing.Color.FromArgb(193, 193, 193));

        public static Component.Contracts.Models.ColorKey PrimaryBorderColor =>
            new Component.Contracts.Models.ColorKey(nameof(Wellbeing), nameof(PrimaryBorderColor), System.Drawing.Color.FromArgb(111, 111, 110));

        public static Component.Contracts.Models.ColorKey PhysicalActivityColor =>
            new Component.Contracts.Models.ColorKey(nameof(Wellbeing), nameof(PhysicalActivityColor), System.Drawing.Color.FromArgb(0, 181, 81));

        public static Component.Contracts.Models.ColorKey AlternatePhysicalActivityColor =>
            new Component.Contracts.Models.ColorKey(nameof(Wellbeing), nameof(AlternatePhysicalActivityColor), System.Drawing.Color.FromArgb(22, 61, 35));

        public static Component.Contracts.Models.ColorKey SocialActivityColor =>
            new Component.Contracts.Models.ColorKey(nameof(Wellbeing), nameof(SocialActivityColor), System.Drawing.Color.FromArgb(0, 99, 46));

        public static Component.Contracts.Models.ColorKey HearingActivityColor => new Component.Contracts.Models.ColorKey(nameof(Wellbeing), nameof(HearingActivityColor), System.Drawing.Color.FromArgb(56, 56, 56));

        public static Component.Contracts.Models.ColorKey StepCounterColor => new Component.Contracts.Models.ColorKey(nameof(Wellbeing), nameof(StepCounterColor), System.Drawing.Color.FromArgb(56, 179, 203));
    }
}
