using System;
using Component.Contracts;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Component.Wellbeing.NormeVan.Forms.Extensions
{
    /// <summary>
    /// Looks up the text of a key through ILocalizationService; XAML passes the key as Text.
    /// </summary>
    [ContentProperty(nameof(Text))]
    public class TranslateExtension : IMarkupExtension
    {
        private readonly ILocalizationService _localizationService;

        public string Text { get; set; }

        /// <summary>
        /// Resolves from Startup.ServiceProvider, which Startup.Configure sets.
        /// </summary>
        public TranslateExtension() : this(() => ServiceProviderServiceExtensions.GetService<ILocalizationService>(Startup.ServiceProvider))
        {
        }

        public TranslateExtension(Func<ILocalizationService> resolveLocalizationService)
        {
            _localizationService = resolveLocalizationService();
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Text == null)
            {
                return null;
            }

            return _localizationService.GetLocalizedString(Text);
        }
    }
}
