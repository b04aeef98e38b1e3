using Xamarin.Forms;

namespace Component.Wellbeing.NormeVan.Forms.Views.CustomView
{
    /// <summary>
    /// The picker of the target settings popup; the properties style the platform's picker dialog.
    /// </summary>
    public class TargetSettingPicker : Picker
    {
        public static readonly BindableProperty PickerBackgroundColorProperty = BindableProperty.Create(nameof(PickerBackgroundColor), typeof(Color), typeof(TargetSettingPicker), Color.White);
        public static readonly BindableProperty PickerTextColorProperty = BindableProperty.Create(nameof(PickerTextColor), typeof(Color), typeof(TargetSettingPicker), Color.Black);
        public static readonly BindableProperty ButtonTextColorProperty = BindableProperty.Create(nameof(ButtonTextColor), typeof(Color), typeof(TargetSettingPicker), Color.Black);
        public static readonly BindableProperty ButtonTextSizeProperty = BindableProperty.Create(nameof(ButtonTextSize), typeof(int), typeof(TargetSettingPicker), 18);
        public static readonly BindableProperty PickerTextSizeProperty = BindableProperty.Create(nameof(PickerTextSize), typeof(int), typeof(TargetSettingPicker), 40);
        public static readonly BindableProperty ButtonBorderWidthProperty = BindableProperty.Create(nameof(ButtonBorderWidth), typeof(int), typeof(TargetSettingPicker), 1);
        public static readonly BindableProperty ToolbarHeaderTextProperty = BindableProperty.Create(nameof(ToolbarHeaderText), typeof(string), typeof(TargetSettingPicker), null);
        public static readonly BindableProperty ToolbarCancelButtonTextProperty = BindableProperty.Create(nameof(ToolbarCancelButtonText), typeof(string), typeof(TargetSettingPicker), null);
        public static readonly BindableProperty ToolbarConfirmButtonTextProperty = BindableProperty.Create(nameof(ToolbarConfirmButtonText), typeof(string), typeof(TargetSettingPicker), null);
        public static readonly BindableProperty AlertWindowPaddingProperty = BindableProperty.Create(nameof(AlertWindowPadding), typeof(Thickness), typeof(TargetSettingPicker), default(Thickness));
        public static readonly BindableProperty PickerMarginProperty = BindableProperty.Create(nameof(PickerMargin), typeof(Thickness), typeof(TargetSettingPicker), default(Thickness));

        public Color PickerBackgroundColor { get => (Color)GetValue(PickerBackgroundColorProperty); set => SetValue(PickerBackgroundColorProperty, value); }

        public Color PickerTextColor { get => (Color)GetValue(PickerTextColorProperty); set => SetValue(PickerTextColorProperty, value); }

        public Color ButtonTextColor { get => (Color)GetValue(ButtonTextColorProperty); set => SetValue(ButtonTextColorProperty, value); }

        public int ButtonTextSize { get => (int)GetValue(ButtonTextSizeProperty); set => SetValue(ButtonTextSizeProperty, value); }

        public int PickerTextSize { get => (int)GetValue(PickerTextSizeProperty); set => SetValue(PickerTextSizeProperty, value); }

        public int ButtonBorderWidth { get => (int)GetValue(ButtonBorderWidthProperty); set => SetValue(ButtonBorderWidthProperty, value); }

        public string ToolbarHeaderText { get => (string)GetValue(ToolbarHeaderTextProperty); set => SetValue(ToolbarHeaderTextProperty, value); }

        public string ToolbarCancelButtonText { get => (string)GetValue(ToolbarCancelButtonTextProperty); set => SetValue(ToolbarCancelButtonTextProperty, value); }

        public string ToolbarConfirmButtonText { get => (string)GetValue(ToolbarConfirmButtonTextProperty); set => SetValue(ToolbarConfirmButtonTextProperty, value); }

        public Thickness AlertWindowPadding { get => (Thickness)GetValue(AlertWindowPaddingProperty); set => SetValue(AlertWindowPaddingProperty, value); }

        public Thickness PickerMargin { get => (Thickness)GetValue(PickerMarginProperty); set => SetValue(PickerMarginProperty, value); }
    }
}
