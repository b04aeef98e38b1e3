/*
 * Holds the state behind one slider: a value on a step grid, a minimum and maximum, buttons that
 * move the value by one step, and display text, images and colours. Value is stored raw but read
 * back rounded to the nearest multiple of StepSize. OnValueChanged fires only when the rounded
 * value changes and DoNotCallOnValueChanged is false. Each property setter goes through the base
 * class's SetValue, and the increase and decrease commands exist only when a command factory is
 * supplied.
 */
using System;
using System.Windows.Input;
using Foundation.Core.Ui.MVVM;

namespace FoundationUI.Core.ViewModel
{
    public class SliderViewModel : PropertyChangedHandlerBase
    {
        /// <summary>
        /// Defaults that stand when the creator never sets the step or the bounds.
        /// </summary>
        private static readonly double DefaultStepSize = 10;
        private static readonly double DefaultMinimum = 0;
        private static readonly double DefaultMaximum = 100;

        private readonly ICommandFactoryService _commandFactoryService;

        /// <summary>
        /// The raw value as last assigned; readers see it only through GetStepSizedNormalizedValue.
        /// </summary>
        private double _value;
        private double _stepSize = DefaultStepSize;
        private double _minimumValue = DefaultMinimum;
        private double _maximumValue = DefaultMaximum;

        private ICommand _decreaseCommand;
        private ICommand _increaseCommand;

        private string _automationId;

        private string _decreaseImageSource;
        private string _increaseImageSource;

        private string _title;

        private string _decreaseExplanationText;
        private string _increaseExplanationText;

        private bool _isVisible;

        private string _titleFontColor;
        private string _handleColor;
        private string _minimumBarColor;
        private string _maximumBarColor;
        private string _handleImageSource;

        /// <summary>
        /// Receives the raw assigned value, for example 46 rather than the rounded 50 with a step
        /// of 10.
        /// </summary>
        public Action<double> OnValueChanged { get; set; }

        public double Value
        {
            get
            {
                return GetStepSizedNormalizedValue(_value);
            }
            set
            {
                // Compared on the step grid: with step 10, going from 40 to 42 rounds both to 40,
                // so the value is stored but the callback is skipped; going to 46 rounds to 50 and
                // fires it.
                var valueNewRoundedValueEquals = Equals(GetStepSizedNormalizedValue(_value), GetStepSizedNormalizedValue(value));
                SetValue(ref _value, value);

                if (OnValueChanged == null || valueNewRoundedValueEquals || DoNotCallOnValueChanged)
                {
                    return;
                }

                // Called after SetValue, so the callback already sees the new value when it reads
                // Value.
                OnValueChanged(_value);
            }
        }

        public ICommand DecreaseCommand
        {
            get
            {
                return _decreaseCommand;
            }
            set
            {
                SetValue(ref _decreaseCommand, value);
            }
        }
        public ICommand IncreaseCommand
        {
            get
            {
                return _increaseCommand;
            }
            set
            {
                SetValue(ref _increaseCommand, value);
            }
        }

        public string AutomationId
        {
            get
            {
                return _automationId;
            }
            set
            {
                SetValue(ref _automationId, value);
            }
        }

        /// <summary>
        /// Changing the step re-rounds what Value returns without touching the stored raw value.
        /// </summary>
        public double StepSize
        {
            get
            {
                return _stepSize;
            }
            set
            {
                SetValue(ref _stepSize, value);
            }
        }

        public string DecreaseImageSource
        {
            get
            {
                return _decreaseImageSource;
            }
            set
            {
                SetValue(ref _decreaseImageSource, value);
            }
        }

        public string IncreaseImageSource
        {
            get
            {
                return _increaseImageSource;
            }
            set
            {
                SetValue(ref _increaseImageSource, value);
            }
        }

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                SetValue(ref _title, value);
            }
        }

        public string DecreaseExplanationText
        {
            get
            {
                return _decreaseExplanationText;
            }
            set
            {
                SetValue(ref _decreaseExplanationText, value);
            }
        }

        public string IncreaseExplanationText
        {
            get
            {
                return _increaseExplanationText;
            }
            set
            {
                SetValue(ref _increaseExplanationText, value);
            }
        }

        /// <summary>
        /// Bounds are applied only by OnIncrease and OnDecrease; direct assignments to Value are
        /// not clamped.
        /// </summary>
        public double MinimumValue
        {
            get
            {
                return _minimumValue;
            }
            set
            {
                SetValue(ref _minimumValue, value);
            }
        }

        public double MaximumValue
        {
            get
            {
                return _maximumValue;
            }
            set
            {
                SetValue(ref _maximumValue, value);
            }
        }

        /// <summary>
        /// When true, Value can be changed without invoking OnValueChanged; the property change
        /// itself is still raised through SetValue.
        /// </summary>
        public bool DoNotCallOnValueChanged { get; set; }

        /// <summary>
        /// With a null factory the view model still works, but DecreaseCommand and IncreaseCommand
        /// stay null.
        /// </summary>
        public SliderViewModel(ICommandFactoryService commandFactoryService)
        {
            _commandFactoryService = commandFactoryService;
            InitDecreaseCommand();
            InitIncreaseCommand();
        }

        private void InitDecreaseCommand()
        {
            if (_commandFactoryService == null)
            {
                return;
            }

            DecreaseCommand = _commandFactoryService.Create(OnDecrease);
        }

        public void OnDecrease()
        {
            // Starts from the rounded Value: with value 40, step 10 and minimum 0 the result is
            // 30, while a raw 5 reads as 0 and the resulting -10 is clamped to 0.
            var newValue = Value - StepSize;
            if (newValue < MinimumValue)
            {
                newValue = MinimumValue;
            }
            Value = newValue;
        }

        public void OnIncrease()
        {
            // Clamped at MaximumValue only: with step 10 a raw 95 reads as 100, and the resulting
            // 110 is capped back to 100.
            var newValue = Value + StepSize;
            if (newValue > MaximumValue)
            {
                newValue = MaximumValue;
            }
            Value = newValue;
        }

        private void InitIncreaseCommand()
        {
            if (_commandFactoryService == null)
            {
                return;
            }

            IncreaseCommand = _commandFactoryService.Create(OnIncrease);
        }

        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                SetValue(ref _isVisible, value);
            }
        }

        public string TitleFontColor
        {
            get
            {
                return _titleFontColor;
            }
            set
            {
                SetValue(ref _titleFontColor, value);
            }
        }

        public string HandleColor
        {
            get
            {
                return _handleColor;
            }
            set
            {
                SetValue(ref _handleColor, value);
            }
        }

        public string MinimumBarColor
        {
            get
            {
                return _minimumBarColor;
            }
            set
            {
                SetValue(ref _minimumBarColor, value);
            }
        }

        public string MaximumBarColor
        {
            get
            {
                return _maximumBarColor;
            }
            set
            {
                SetValue(ref _maximumBarColor, value);
            }
        }

        public string HandleImageSource
        {
            get
            {
                return _handleImageSource;
            }
            set
            {
                SetValue(ref _handleImageSource, value);
            }
        }

        /// <summary>
        /// Rounds to the nearest multiple of StepSize, with Math.Round's default to-even rule at
        /// midpoints: step 10 turns 37 into 40, 25 into 20 and 35 into 40. The result is not
        /// clamped to the bounds.
        /// </summary>
        private double GetStepSizedNormalizedValue(double value)
        {
            var normalizedValueDifference = value / StepSize;
            return StepSize * Math.Round(normalizedValueDifference);
        }
    }
}
