/*
 * Builds one social menu tile as a view tree in code: a Frame holding a grid with a header, a
 * separator line, an activity section and a large background glyph. Each element is created, given
 * its values, bindings and dynamic styles, then added to its parent, and the finished grid becomes
 * the frame's content last. Text and visibility come from bindings to properties such as
 * TileHeader, DailyActivity and ShowOvdError on whatever binding context the frame gets. Two taps
 * are wired to commands: one on the whole frame and one on the "more information" link.
 * FindStaticResource supplies the converter for the daily activity label, first from parentValues
 * and then from application resources.
 */
using Component.Wellbeing.NormeVan.Forms.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Component.Wellbeing.NormeVan.Forms.Resources {
    public partial class ControlTemplates : global::Xamarin.Forms.ResourceDictionary {

        private sealed partial class SocialMenuTileTemplate {

            /// <summary>
            /// Each call builds a fresh, independent tree and returns its root frame as object.
            /// Every binding below is a path relative to the frame's binding context, which its
            /// children inherit.
            /// </summary>
            internal object LoadDataTemplate() {
                var frame = new Frame();
                // The name scope is attached to this frame, so "ActivityTileHeader" is registered
                // per tile instance and several tiles built from this template do not collide on
                // the name.
                var namescope = new NameScope();
                NameScope.SetNameScope(frame, namescope);

                var tileHeader = new Label();
                ((INameScope)namescope).RegisterName("ActivityTileHeader", tileHeader);
                // StyleId takes the registered name only when nothing has set it yet.
                if (tileHeader.StyleId == null)
                    tileHeader.StyleId = "ActivityTileHeader";

                // A dynamic resource is looked up by key and re-applied if the resource under that
                // key is replaced later, unlike a value fixed at build time.
                frame.SetDynamicResource(VisualElement.StyleProperty, "MenuSocialTileStyle");

                // One tap anywhere on the frame invokes NavigateToDashboardCommand from the
                // binding context.
                var dashboardTap = new TapGestureRecognizer();
                dashboardTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("NavigateToDashboardCommand"));
                dashboardTap.SetValue(TapGestureRecognizer.NumberOfTapsRequiredProperty, 1);
                frame.GestureRecognizers.Add(dashboardTap);

                // Three auto-sized rows hold the header, the separator and the activity section.
                // The four star columns weigh 25, 25, 15 and 35, totalling 100, so each is that
                // percentage of the width. For example, columns 0 to 1 give the header 50%, and
                // columns 2 to 3 give the background 50%.
                var tileGrid = new Grid();
                // The thickness is left 15, top 30, right 0, bottom 0.
                tileGrid.SetValue(View.MarginProperty, new Thickness(15, 30, 0, 0));
                tileGrid.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                tileGrid.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                tileGrid.SetValue(Grid.ColumnSpacingProperty, 0.0);
                tileGrid.SetValue(Grid.RowSpacingProperty, 5.0);
                tileGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                tileGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                tileGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                tileGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                tileGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                tileGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
                tileGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35, GridUnitType.Star) });

                // The header sits in row 0 across columns 0 and 1, half the tile width.
                tileHeader.SetValue(Grid.RowProperty, 0);
                tileHeader.SetValue(Grid.ColumnProperty, 0);
                tileHeader.SetValue(Grid.ColumnSpanProperty, 2);
                tileHeader.SetValue(Element.AutomationIdProperty, "TA-ActivityTileHeader");
                tileHeader.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileHeaderLabelStyle");
                tileHeader.SetBinding(Label.TextProperty, new Binding("TileHeader"));
                tileGrid.Children.Add(tileHeader);

                // A one-unit-high line under the header spans the same two columns. Its colour
                // follows the Wellbeing.PrimaryTextColor resource.
                var separator = new BoxView();
                separator.SetValue(Grid.RowProperty, 1);
                separator.SetValue(Grid.ColumnSpanProperty, 2);
                separator.SetValue(Grid.ColumnProperty, 0);
                separator.SetValue(VisualElement.HeightRequestProperty, 1.0);
                separator.SetDynamicResource(BoxView.ColorProperty, "Wellbeing.PrimaryTextColor");
                separator.SetValue(View.MarginProperty, new Thickness(0));
                tileGrid.Children.Add(separator);

                // Row 2 across columns 0 to 2 gives 25+25+15 = 65% of the width. Inside, the
                // columns split 20/80 and there are two auto rows.
                var activityGrid = new Grid();
                activityGrid.SetValue(Grid.RowProperty, 2);
                activityGrid.SetValue(Grid.ColumnProperty, 0);
                activityGrid.SetValue(Grid.ColumnSpanProperty, 3);
                activityGrid.SetValue(View.MarginProperty, new Thickness(0, 10, 0, 0));
                activityGrid.SetValue(Layout.PaddingProperty, new Thickness(0));
                activityGrid.SetValue(Grid.RowSpacingProperty, 5.0);
                activityGrid.SetValue(Grid.ColumnSpacingProperty, 0.0);
                activityGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                activityGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                activityGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
                activityGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80, GridUnitType.Star) });

                // The daily activity label and the error icon share cell (0,0). The label's
                // visibility goes through the converter found under "Invert", while the error
                // elements bind ShowOvdError directly. With a negating converter, exactly one of
                // the two shows.
                var dailyActivity = new Label();
                dailyActivity.SetValue(Grid.RowProperty, 0);
                dailyActivity.SetValue(Grid.ColumnProperty, 0);
                dailyActivity.SetValue(Grid.ColumnSpanProperty, 2);
                dailyActivity.SetDynamicResource(VisualElement.StyleProperty, "MenuTileDailyLabelStyle");
                dailyActivity.SetValue(Element.AutomationIdProperty, "TA-ActivityTileDuration");
                dailyActivity.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowOvdError") {
                    Converter = (IValueConverter)FindStaticResource("Invert"),
                });
                dailyActivity.SetBinding(Label.TextProperty, new Binding("DailyActivity"));
                activityGrid.Children.Add(dailyActivity);

                // The icon's text is a fixed character rather than a binding, so how it looks
                // depends on BaseActivityTileIconStyle. It only appears while ShowOvdError is
                // true.
                var errorIcon = new Label();
                errorIcon.SetValue(Grid.RowProperty, 0);
                errorIcon.SetValue(Grid.ColumnProperty, 0);
                errorIcon.SetValue(View.MarginProperty, new Thickness(0));
                errorIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowOvdError"));
                errorIcon.SetValue(Label.FontSizeProperty, 32.0);
                errorIcon.SetValue(View.HorizontalOptionsProperty, LayoutOptions.StartAndExpand);
                errorIcon.SetValue(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand);
                errorIcon.SetDynamicResource(VisualElement.StyleProperty, "BaseActivityTileIconStyle");
                errorIcon.SetValue(Label.TextProperty, "\uE904");
                activityGrid.Children.Add(errorIcon);

                // The error header sits beside the icon in the wider 80% column.
                var errorHeader = new Label();
                errorHeader.SetValue(Grid.RowProperty, 0);
                errorHeader.SetValue(Grid.ColumnProperty, 1);
                errorHeader.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowOvdError"));
                errorHeader.SetValue(View.HorizontalOptionsProperty, LayoutOptions.StartAndExpand);
                errorHeader.SetValue(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand);
                // The translation is resolved once, with a null service provider, and stored as a
                // plain string. Later changes to the translation source do not update this label
                // unless the template is built again.
                errorHeader.Text = (string)((IMarkupExtension)new TranslateExtension {
                    Text = "WellbeingNormeVan_Error_Header_Ovd",
                }).ProvideValue(null);
                errorHeader.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileBaseLabelStyle");
                errorHeader.SetValue(Label.PaddingProperty, new Thickness(0));
                activityGrid.Children.Add(errorHeader);

                // The link sits in row 1 under the error header and is shown only with
                // ShowOvdError. Its own tap recognizer invokes OvdErrorPopupCommand.
                var moreInformation = new StackLayout();
                moreInformation.SetValue(Grid.RowProperty, 1);
                moreInformation.SetValue(Grid.ColumnProperty, 1);
                moreInformation.SetValue(Grid.ColumnSpanProperty, 2);
                moreInformation.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                moreInformation.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);
                moreInformation.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowOvdError"));

                var errorPopupTap = new TapGestureRecognizer();
                errorPopupTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("OvdErrorPopupCommand"));
                errorPopupTap.SetValue(TapGestureRecognizer.NumberOfTapsRequiredProperty, 1);
                moreInformation.GestureRecognizers.Add(errorPopupTap);

                var moreInformationLabel = new Label();
                // Like the error header, this text is a translated string fixed at build time.
                moreInformationLabel.Text = (string)((IMarkupExtension)new TranslateExtension {
                    Text = "WellbeingNormeVan_ActivityTile_MoreInformation",
                }).ProvideValue(null);
                moreInformationLabel.SetDynamicResource(VisualElement.StyleProperty, "MoreInformationLabelStyle");
                moreInformation.Children.Add(moreInformationLabel);
                activityGrid.Children.Add(moreInformation);
                tileGrid.Children.Add(activityGrid);

                // A 96-point glyph spans all three rows and columns 2 to 3, aligned to the end. It
                // is added after the activity grid, so where the two overlap in column 2 it is
                // drawn over it.
                var background = new Label();
                background.SetValue(Grid.RowProperty, 0);
                background.SetValue(Grid.ColumnProperty, 2);
                background.SetValue(Grid.ColumnSpanProperty, 2);
                background.SetValue(Grid.RowSpanProperty, 3);
                background.SetValue(View.HorizontalOptionsProperty, LayoutOptions.End);
                background.SetValue(Element.AutomationIdProperty, "TA-ActivityTileBackground");
                background.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileBackground");
                background.SetValue(Label.FontSizeProperty, 96.0);
                background.SetValue(Label.TextProperty, "\uE905");
                tileGrid.Children.Add(background);

                // The frame's content is set only after the whole grid is assembled.
                frame.SetValue(ContentView.ContentProperty, tileGrid);
                return frame;
            }

            /// <summary>
            /// Checks each entry of parentValues in order and returns the first match. An entry
            /// that is a ResourceDictionary is searched directly, and one that is a VisualElement
            /// is searched through its Resources. If no entry has the key, the application's
            /// resources are tried next.
            /// </summary>
            private object FindStaticResource(string key) {
                foreach (var parent in parentValues) {
                    if (parent is ResourceDictionary dictionary && dictionary.TryGetValue(key, out var dictionaryValue))
                        return dictionaryValue;
                    // An element's own resources are searched next.
                    if (parent is VisualElement provider && provider.Resources.TryGetValue(key, out var providerValue))
                        return providerValue;
                }
                // This fallback is skipped when there is no current application.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var applicationValue))
                    return applicationValue;
                // Null means the key was found nowhere. Callers that cast the result then get a
                // null reference.
                return null;
            }
        }
    }
}
