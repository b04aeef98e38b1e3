/*
 * Collects slider settings through chained With... calls and turns them into a SliderViewModel in
 * Build. Each setter only stores a field and returns the same builder, so calls may come in any
 * order and a later call overwrites an earlier one. Build copies every field, including unset ones
 * at their C# defaults (0, null, false), over the view model's own defaults.
 */
using System;
using Foundation.Core.Ui.MVVM;

namespace FoundationUI.Core.ViewModel.Builder
{
    public class SliderViewModelBuilder
    {
        /// <summary>
        /// An integer; fractional input reaches it only truncated through WithValue(double).
        /// </summary>
        private int _value;
        /// <summary>
        /// May stay null, in which case SliderViewModel creates no increase or decrease commands.
        /// </summary>
        private ICommandFactoryService _commandFactoryService;

        private string _title;

        private string _decreaseImageSource;
        private string _increaseImageSource;

        private string _increaseExplanationText;
        private string _decreaseExplanationText;

        /// <summary>
        /// Unset bounds stay 0, so without WithMaxValue the built slider's maximum is 0 rather than
        /// the view model's default of 100.
        /// </summary>
        private int _minValue;
        private int _maxValue;

        private Action<double> _onVolumeValueChanged;

        /// <summary>
        /// Unset, this is 0 and replaces the view model's default step of 10; the view model
        /// divides by the step when rounding Value.
        /// </summary>
        private int _stepSize;

        /// <summary>
        /// Defaults to false, so the slider is hidden unless WithVisibility(true) is called.
        /// </summary>
        private bool _isVisible;

        private string _handleColor;
        private string _minimumBarColor;
        private string _maximumBarColor;
        private string _titleFontColor;
        private string _handleImageSource;

        /// <summary>
        /// Each call creates a new view model from the current fields, so one builder can produce
        /// several sliders.
        /// </summary>
        public SliderViewModel Build()
        {
            // Value is raised to at least _minValue but not capped at _maxValue: with min 10,
            // value 3 becomes 10 and 500 stays 500. Value is assigned before OnValueChanged in the
            // initializer, so building never fires the callback.
            return new SliderViewModel(_commandFactoryService)
            {
                Value = Math.Max(_minValue, _value),
                OnValueChanged = _onVolumeValueChanged,
                StepSize = _stepSize,
                Title = _title,
                DecreaseImageSource = _decreaseImageSource,
                IncreaseImageSource = _increaseImageSource,
                IncreaseExplanationText = _increaseExplanationText,
                DecreaseExplanationText = _decreaseExplanationText,
                MinimumValue = _minValue,
                MaximumValue = _maxValue,
                IsVisible = _isVisible,
                HandleColor = _handleColor,
                MaximumBarColor = _maximumBarColor,
                MinimumBarColor = _minimumBarColor,
                TitleFontColor = _titleFontColor,
                HandleImageSource = _handleImageSource
            };
        }

        public SliderViewModelBuilder WithValue(double value)
        {
            // The cast truncates toward zero: 7.9 becomes 7 and -2.5 becomes -2.
            WithValue((int)value);
            return this;
        }

        public SliderViewModelBuilder WithValue(int value)
        {
            _value = value;
            return this;
        }

        public SliderViewModelBuilder WithCommandFactory(ICommandFactoryService commandFactoryService)
        {
            _commandFactoryService = commandFactoryService;
            return this;
        }

        public SliderViewModelBuilder WithTitle(string title)
        {
            _title = title;
            return this;
        }

        public SliderViewModelBuilder WithDecreaseImageSource(string decreaseImageSource)
        {
            _decreaseImageSource = decreaseImageSource;
            return this;
        }

        public SliderViewModelBuilder WithIncreaseImageSource(string increaseImageSource)
        {
            _increaseImageSource = increaseImageSource;
            return this;
        }

        public SliderViewModelBuilder WithIncreaseExplanationText(string increaseExplanationText)
        {
            _increaseExplanationText = increaseExplanationText;
            return this;
        }

        public SliderViewModelBuilder WithDecreaseExplanationText(string decreaseExplanationText)
        {
            _decreaseExplanationText = decreaseExplanationText;
            return this;
        }

        public SliderViewModelBuilder WithMinValue(int minValue)
        {
            _minValue = minValue;
            return this;
        }

        public SliderViewModelBuilder WithMaxValue(int maxValue)
        {
            _maxValue = maxValue;
            return this;
        }

        /// <summary>
        /// Passed on as the view model's OnValueChanged, which is called with the raw stored value,
        /// not the step-rounded one.
        /// </summary>
        public SliderViewModelBuilder WithOnValueChanged(Action<double> onVolumeValueChanged)
        {
            _onVolumeValueChanged = onVolumeValueChanged;
            return this;
        }

        public SliderViewModelBuilder WithStepSize(int stepSize)
        {
            _stepSize = stepSize;
            return this;
        }

        public SliderViewModelBuilder WithVisibility(bool isVisible)
        {
            _isVisible = isVisible;
            return this;
        }

        public SliderViewModelBuilder WithHandleColor(string handleColor)
        {
            _handleColor = handleColor;
            return this;
        }

        public SliderViewModelBuilder WithMinimumBarColor(string minimumBarColor)
        {
            _minimumBarColor = minimumBarColor;
            return this;
        }

        public SliderViewModelBuilder WithMaximumBarColor(string maximumBarColor)
        {
            _maximumBarColor = maximumBarColor;
            return this;
        }

        public SliderViewModelBuilder WithTitleFontColor(string titleFontColor)
        {
            _titleFontColor = titleFontColor;
            return this;
        }

        public SliderViewModelBuilder WithHandleImageSource(string handleImageSource)
        {
            _handleImageSource = handleImageSource;
            return this;
        }
    }
}
