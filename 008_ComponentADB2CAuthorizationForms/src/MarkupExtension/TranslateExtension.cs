/*
 * Translates a XAML markup value through the localization service. The parameterless constructor
 * resolves that service from Startup.ServiceProvider when the extension is created, so it must
 * already be registered. A null Text returns null without any lookup.
 */
using System;
using Component.Contracts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Component.ADB2CAuthorization.Forms.MarkupExtension
{
    /// <summary>
    /// ContentProperty lets the key be written as the element's inner content.
    /// </summary>
    [ContentProperty(nameof(Text))]
    public class TranslateExtension : IMarkupExtension
    {
        private readonly ILocalizationService _localizationService;

        public string Text { get; set; }

        public TranslateExtension() : this(() => Startup.ServiceProvider.GetService<ILocalizationService>())
        {
        }

        public TranslateExtension(Func<ILocalizationService> resolveLocalizationService)
        {
            _localizationService = resolveLocalizationService();
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return Text == null ? null : _localizationService.GetLocalizedString(Text);
        }
    }
}
