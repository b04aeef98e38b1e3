/*
 * Gives XAML a markup extension that turns its Text key into a localized string through
 * ILocalizationService. The parameterless constructor resolves that service from
 * Startup.ServiceProvider, so Startup.Configure has to have run before any XAML using this
 * extension loads.
 */
using Component.Contracts;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Component.PairingIdSync.Forms.MarkupExtension
{
    [ContentProperty(nameof(Text))]
    public class TranslateExtension : IMarkupExtension
    {
        private readonly ILocalizationService _localizationService;

        public string Text { get; set; }

        public TranslateExtension() : this(
            () => Xamarin.Forms.Xaml.IServiceProviderExtensions.GetService<ILocalizationService>(Startup.ServiceProvider))
        {
        }

        public TranslateExtension(Func<ILocalizationService> resolveLocalizationService)
        {
            _localizationService = resolveLocalizationService();
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            // A missing key yields null instead of a lookup, so the localization service is never
            // called with null.
            if (Text == null)
            {
                return null;
            }
            
            return _localizationService.GetLocalizedString(Text);
        }
    }
}
