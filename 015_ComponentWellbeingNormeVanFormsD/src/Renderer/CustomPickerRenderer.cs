/*
 * Replaces the tap behaviour of a Xamarin.Forms TargetSettingPicker on Android with a
 * bottom-anchored AlertDialog that holds a NumberPicker. OnElementChanged copies the element's
 * colours, sizes, paddings and button captions into fields once and hooks the native control's
 * Click. OnClick then builds the wheel from Element.Items, wraps it in a dialog and styles it
 * through SetupPickerAppearance and SetupAlertDialogAppearance. The dialog buttons call Ok or
 * Cancel, which write SelectedItem and IsFocused back to the element. The shared _dialog field
 * holds the dialog from creation until a button is pressed, and the styling helpers read it.
 */
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Component.Wellbeing.NormeVan.Forms.Droid.Views;
using Component.Wellbeing.NormeVan.Forms.Views.CustomView;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Button = Android.Widget.Button;
using Color = Android.Graphics.Color;
using Orientation = Android.Widget.Orientation;
using Paint = Android.Graphics.Paint;
using View = Android.Views.View;

[assembly: ExportRenderer(typeof(TargetSettingPicker), typeof(Component.Wellbeing.NormeVan.Forms.Droid.Renderer.CustomPickerRenderer))]

namespace Component.Wellbeing.NormeVan.Forms.Droid.Renderer
{
    public class CustomPickerRenderer: PickerRenderer
    {
        /// <summary>
        /// Filled in place by GetDisplayMetrics each time a dialog is opened.
        /// </summary>
        private DisplayMetrics _displayMetrics = new DisplayMetrics();
        private Thickness _alertWindowPadding;
        private AlertDialog _dialog;
        private Color _buttonTextColor;
        private string _cancelButtonText;
        private int _buttonBorderWidth;
        private int _buttonTextSize;
        private string _okButtonText;
        private Color _pickerBackgroundColor;
        private Thickness _pickerMargin;
        private Color _pickerTextColor;
        private int _pickerTextSize;
        /// <summary>
        /// Exposes the Forms element as IElementController so that renderer-side changes to
        /// SelectedItem and IsFocused can be pushed with SetValueFromRenderer.
        /// </summary>
        private IElementController ElementController => Element;
        public CustomPickerRenderer(Context context) : base(context )
        {
        }
        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);
            // Styling values are copied here once, so later changes to the element's style
            // properties are not seen by dialogs opened afterwards.
            if (e.NewElement is TargetSettingPicker element)
            {
                // Drops the native control's default background drawable.
                Control.Background = null;
                _pickerBackgroundColor = element.PickerBackgroundColor.ToAndroid();
                _buttonTextColor = element.ButtonTextColor.ToAndroid();
                _pickerTextColor = element.PickerTextColor.ToAndroid();
                _pickerMargin = element.PickerMargin;
                _buttonTextSize = element.ButtonTextSize;
                _pickerTextSize = element.PickerTextSize;
                _buttonBorderWidth = element.ButtonBorderWidth;
                _alertWindowPadding = element.AlertWindowPadding;
                _okButtonText = element.ToolbarConfirmButtonText;
                _cancelButtonText = element.ToolbarCancelButtonText;
                Control.Click += OnClick;
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Unsubscribes only during an explicit dispose, before the base class releases the
            // control.
            if (disposing)
            {
                Control.Click -= OnClick;
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds a fresh NumberPicker and dialog on every tap, so nothing is reused from an
        /// earlier dialog. When there are no items, the picker is added unconfigured and the dialog
        /// still opens.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            var picker = new NumberPicker(Context);
            if (Element.Items != null && Element.Items.Any())
            {
                picker.MinValue = 0;
                // Wheel indices map one-to-one onto Items. With three items the range is 0..2, and
                // the index shown in the wheel is the index that Ok receives.
                picker.MaxValue = Element.Items.Count - 1;
                picker.SetDisplayedValues(Element.Items.ToArray());
                // The current selection is found by its string form. With no selection, the wheel
                // starts at the first item.
                picker.Value = Element.SelectedItem != null ? Element.Items.IndexOf(Element.SelectedItem.ToString()) : 0;
                SetupPickerAppearance(picker);
            }
            var layout = new LinearLayout(Context)
            {
                Orientation = Orientation.Vertical,
                LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent),
            };
            layout.SetGravity(GravityFlags.Bottom);
            layout.AddView(picker);
            var builder = new AlertDialog.Builder(Context);
            builder.SetView(layout);
            builder.SetNegativeButton(_cancelButtonText, (s, a) => Cancel());
            // The lambda captures this picker instance, so Ok receives the wheel's value at the
            // moment OK is pressed.
            builder.SetPositiveButton(_okButtonText, (s, a) => Ok(picker.Value));
            _dialog = builder.Create();
            // Must follow Create, because the appearance helper reads _dialog and also shows it.
            SetupAlertDialogAppearance();
            // Marks the Forms element as focused while the dialog is open. Ok, Cancel and the
            // dismiss handler set it back to false.
            ElementController.SetValueFromRenderer(VisualElement.IsFocusedProperty, true);
        }

        private void SetupPickerAppearance(NumberPicker picker)
        {
            // From API level 29, NumberPicker exposes text colour, text size and divider height
            // directly. Older versions go through SetupPickerTextColor instead.
            if ((int)Build.VERSION.SdkInt >= 29)
            {
                picker.SetTextColor(_pickerTextColor);
                // Converts scaled pixels to raw pixels: for example, 20 sp at a scaled density of
                // 2 becomes 40 px.
                picker.TextSize = TypedValue.ApplyDimension(ComplexUnitType.Sp, _pickerTextSize, picker.Resources.DisplayMetrics);
                picker.SelectionDividerHeight = 2;
            }
            else
            {
                SetupPickerTextColor(picker);
            }
            // Lets the wheel roll from the last item back to the first.
            picker.WrapSelectorWheel = true;
            picker.SetBackgroundColor(_pickerBackgroundColor);
            // Margins from the Forms Thickness are truncated to whole pixels with no density
            // conversion, so a margin of 8.7 becomes 8 px.
            var layoutParameters = new ViewGroup.MarginLayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent)
            {
                LeftMargin = (int)_pickerMargin.Left,
                RightMargin = (int)_pickerMargin.Right,
                TopMargin = (int)_pickerMargin.Top,
                BottomMargin = (int)_pickerMargin.Bottom
            };
            picker.LayoutParameters = layoutParameters;
            picker.SetGravity(GravityFlags.Bottom);
            picker.Invalidate();
        }
        /// <summary>
        /// An index outside Items leaves SelectedItem untouched, but focus is still cleared.
        /// </summary>
        private void Ok(int selectedValue)
        {
            if (Element.Items != null && selectedValue >= 0 && selectedValue < Element.Items.Count)
            {
                ElementController.SetValueFromRenderer(Picker.SelectedItemProperty, Element.Items[selectedValue]);
            }
            ElementController.SetValueFromRenderer(VisualElement.IsFocusedProperty, false);
            Control?.ClearFocus();
            // Clearing the reference means the next tap starts from a new dialog.
            _dialog = null;
        }
        private void Cancel()
        {
            ElementController.SetValueFromRenderer(VisualElement.IsFocusedProperty, false);
            Control?.ClearFocus();
            _dialog = null;
        }
        /// <summary>
        /// Path for versions below API 29: styles the picker's inner EditText child and, through
        /// reflection on the private mSelectorWheelPaint field, the paint the wheel draws its rows
        /// with, so both use the same size and colour.
        /// </summary>
        private void SetupPickerTextColor(NumberPicker picker)
        {
            int count = picker.ChildCount;
            for (int i = 0; i < count; ++i)
            {
                View child = picker.GetChildAt(i);
                // Matches only views whose runtime type is exactly EditText, not subclasses of it.
                if (child.GetType() == typeof(EditText))
                {
                    var editText = (EditText)child;
                    editText.SetTextSize(ComplexUnitType.Sp, _pickerTextSize);
                    editText.SetTypeface(editText.Typeface, Android.Graphics.TypefaceStyle.Normal);
                    editText.SetTextColor(_pickerTextColor);
                    // Disabling the text field keeps it from taking typed input, so values are
                    // picked by scrolling.
                    editText.Enabled = false;
                    // The paint lookup sits inside the loop, so it runs once for each EditText
                    // child found.
                    var field = picker.Class.GetDeclaredField("mSelectorWheelPaint");
                    field.Accessible = true;
                    var paint = (Android.Graphics.Paint)field.Get(picker);
                    paint.TextSize = TypedValue.ApplyDimension(ComplexUnitType.Sp, _pickerTextSize, picker.Resources.DisplayMetrics);
                    paint.Color = _pickerTextColor;
                }
            }
        }

        private void SetupAlertDialogAppearance()
        {
            var window = _dialog.Window;
            _displayMetrics = GetDisplayMetrics(_dialog.Context);
            window.SetGravity(GravityFlags.Bottom);
            // The dialog window gets a filled box with corners of radius 10, white from
            // CustomBoxView's default fill paint.
            var borderRectWithCorners = new InsetDrawable(new CustomBoxView
            {
                DrawBorder = false,
                FillBox = true,
                CornerRadius = 10f
            }, 0);
            window.SetBackgroundDrawable(borderRectWithCorners);
            window.SetClipToOutline(true);
            // Fires however the dialog closes, including back or an outside tap that bypass Ok and
            // Cancel, so IsFocused is reset in every case.
            _dialog.DismissEvent += (s, args) =>
            {
                ElementController?.SetValueFromRenderer(VisualElement.IsFocusedProperty, false);
            };
            _dialog.Show();
            //Workaround to change alert window y position & padding
            var p = new WindowManagerLayoutParams();
            p.CopyFrom(window.Attributes);
            p.Y = (int)_alertWindowPadding.Bottom;
            p.HorizontalMargin = 0;
            window.Attributes = p;
            //Workaround to change buttons background, text color & size
            var buttonLayout = (LinearLayout)_dialog.GetButton((int)DialogButtonType.Positive).Parent;
            buttonLayout.SetPadding(0, 0, 0, 0);
            buttonLayout.SetGravity(GravityFlags.Center);
            buttonLayout.GetChildAt(0).Visibility = Android.Views.ViewStates.Gone;
            buttonLayout.GetChildAt(1).Visibility = Android.Views.ViewStates.Gone;
            StyleButtonAppearance((int)DialogButtonType.Positive);
            StyleButtonAppearance((int)DialogButtonType.Negative);
        }
        private void StyleButtonAppearance(int buttonId)
        {
            var button = _dialog.GetButton(buttonId);
            // Button.TextSize is read as scaled pixels.
            button.TextSize = _buttonTextSize;
            button.SetTextColor(_buttonTextColor);
            var buttonLayoutParams = (LinearLayout.LayoutParams)button.LayoutParameters;
            // Equal weights make the positive and negative buttons share the bar width evenly.
            buttonLayoutParams.Weight = 1;
            buttonLayoutParams.SetMargins(0, 0, 0, 0);
            buttonLayoutParams.Gravity = GravityFlags.Center;
            button.LayoutParameters = buttonLayoutParams;
            button.ClipToOutline = true;
            DrawButtonBorder(button, buttonId);
        }
        /// <summary>
        /// Both buttons get a top line and the negative button also gets a right line. The line
        /// colour follows the button text colour.
        /// </summary>
        private void DrawButtonBorder(Button button, int buttonId)
        {
            var paint = new Paint
            {
                Color = _buttonTextColor
            };
            paint.SetStyle(Paint.Style.Stroke);
            CustomBoxView rect;
            //explicitly set the borders to display only inner borders
            if ((DialogButtonType)buttonId == DialogButtonType.Positive)
            {
                rect = new CustomBoxView(false, true, false, false)
                {
                    BorderPaint = paint,
                    StrokeWidth = _buttonBorderWidth
                };
            }
            else
            {
                rect = new CustomBoxView(false, true, true, false)
                {
                    BorderPaint = paint,
                    StrokeWidth = _buttonBorderWidth
                };
            }

            button.SetBackground(rect);
        }
        private IWindowManager GetWindowManager(Context context)
        {
            // Casts the returned Java object to the window-manager interface with JavaCast.
            return context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
        }
        private DisplayMetrics GetDisplayMetrics(Context context)
        {
            // Fills and returns the shared _displayMetrics instance, so every call returns the
            // same object. With no default display, it comes back unchanged.
            GetWindowManager(context).DefaultDisplay?.GetMetrics(_displayMetrics);
            return _displayMetrics;
        }
    }
}
