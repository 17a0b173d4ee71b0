/*
 * A tappable custom checkbox built on ContentView, with bindable properties for its image sources,
 * text, font size, label style, checked state and a command. The constructor makes the control
 * itself the binding context of four named child elements and attaches a tap recognizer to the
 * main container. A tap flips Checked, and the property-changed callback then calls
 * ApplyCheckedState. That method fades the background and checkmark, scales the checkmark, and
 * then runs CheckedChangedCommand if it is set and allows execution. Because the work hangs off
 * Checked, setting it in code or through a binding animates the same way a tap does.
 */
using System;
using Xamarin.Forms;

using Xamarin.Forms.Xaml;

namespace mRegistration.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckBox : ContentView
    {
        /// <summary>
        /// Image sources are stored as strings with an empty-string default; the child elements
        /// read them through the binding context set in the constructor.
        /// </summary>
        public static readonly BindableProperty BorderImageSourceProperty = BindableProperty.Create("BorderImageSource",
                                                         typeof(string),
                                                         typeof(CheckBox),
                                                         "");

        public static readonly BindableProperty CheckedBackgroundImageSourceProperty = BindableProperty.Create("CheckedBackgroundImageSource",
                                                         typeof(string),
                                                         typeof(CheckBox),
                                                         "");

        public static readonly BindableProperty CheckmarkImageSourceProperty = BindableProperty.Create("CheckmarkImageSource",
                                                         typeof(string),
                                                         typeof(CheckBox),
                                                         "");

        /// <summary>
        /// TwoWay by default, so a tap, which sets Checked, is pushed back to a bound source;
        /// checkedPropertyChanged is the one path into the animation.
        /// </summary>
        public static readonly BindableProperty CheckedProperty = BindableProperty.Create("Checked",
                                                         typeof(bool),
                                                         typeof(CheckBox),
                                                         default(bool),
                                                         defaultBindingMode: BindingMode.TwoWay,
                                                         propertyChanged: checkedPropertyChanged);

        public static readonly BindableProperty DefaultTextProperty = BindableProperty.Create("DefaultText",
                                                        typeof(string),
                                                        typeof(CheckBox),
                                                        "");

        /// <summary>
        /// No default value is given, so the command is null until set, which ApplyCheckedState
        /// checks before calling it.
        /// </summary>
        public static readonly BindableProperty CheckedChangedCommandProperty = BindableProperty.Create("CheckedChangedCommand",
                                                     typeof(Command),
                                                     typeof(CheckBox));

        /// <summary>
        /// The creator computes the default per instance from the platform's default Label size
        /// instead of using a fixed number.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create("FontSize",
                                                        typeof(double),
                                                        typeof(CheckBox),
                                                        defaultValueCreator: bindable => Device.GetNamedSize(NamedSize.Default, typeof(Label)));

        public static readonly BindableProperty LabelStyleProperty = BindableProperty.Create("LabelStyle",
                                                                                     typeof(Style),
                                                                                     typeof(CheckBox));

        public CheckBox()
        {
            InitializeComponent();

            // Children bind to the control's own properties rather than to the BindingContext the
            // page gives the CheckBox; these lines must follow InitializeComponent, which creates
            // the fields.
            controlLabel.BindingContext = this;
            checkedBackground.BindingContext = this;
            checkedImage.BindingContext = this;
            borderImage.BindingContext = this;

            // The whole main container is the tap target, and the Command wraps tapped, which
            // takes no parameter.
            this.mainContainer.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(tapped) });
        }

        public string BorderImageSource
        {
            get
            {
                return (string)GetValue(BorderImageSourceProperty);
            }
            set
            {
                SetValue(BorderImageSourceProperty, value);
            }
        }

        public string CheckedBackgroundImageSource
        {
            get
            {
                return (string)GetValue(CheckedBackgroundImageSourceProperty);
            }
            set
            {
                SetValue(CheckedBackgroundImageSourceProperty, value);
            }
        }

        public string CheckmarkImageSource
        {
            get
            {
                return (string)GetValue(CheckmarkImageSourceProperty);
            }
            set
            {
                SetValue(CheckmarkImageSourceProperty, value);
            }
        }

        public bool Checked
        {
            get
            {
                return (bool)GetValue(CheckedProperty);
            }
            set
            {
                SetValue(CheckedProperty, value);
            }
        }

        public string DefaultText
        {
            get
            {
                return (string)GetValue(DefaultTextProperty);
            }
            set
            {
                SetValue(DefaultTextProperty, value);
            }
        }

        public double FontSize
        {
            get
            {
                return (double)GetValue(FontSizeProperty);
            }
            set
            {
                SetValue(FontSizeProperty, value);
            }
        }

        public Command CheckedChangedCommand
        {
            get
            {
                return (Command)GetValue(CheckedChangedCommandProperty);
            }
            set
            {
                SetValue(CheckedChangedCommandProperty, value);
            }
        }

        public Style LabelStyle
        {
            get
            {
                return (Style)GetValue(LabelStyleProperty);
            }
            set
            {
                SetValue(LabelStyleProperty, value);
            }
        }

        /// <summary>
        /// Gives callers the inner label itself; there is no setter, so the reference cannot be
        /// replaced.
        /// </summary>
        public Label ControlLabel
        {
            get
            {
                return controlLabel;
            }
        }

        /// <summary>
        /// Static because BindableProperty.Create needs the delegate when the field is initialized;
        /// it casts the owner back to CheckBox and forwards.
        /// </summary>
        private static void checkedPropertyChanged(BindableObject bindable, Object oldValue, Object newValue)
        {
            ((CheckBox)bindable).ApplyCheckedState();
        }

        /// <summary>
        /// The toggle goes through the Checked property so that the bindings and the
        /// property-changed callback see the new value.
        /// </summary>
        private void tapped()
        {
            Checked = !Checked;
        }

        /// <summary>
        /// Animates toward the current Checked value and then notifies CheckedChangedCommand. The
        /// values set before the if are overwritten in both branches.
        /// </summary>
        void ApplyCheckedState()
        {
            var animation = new Animation();
            Animation checkedIn = null;
            Animation check = null;
            Animation checkScale = null;
            double opacityStart = 0;
            double opacityEnd = 1;
            double scaleStart = 0;
            double scaleEnd = 1;
            Easing easing = Easing.CubicIn;

            // When checking, scale is reset to 0 first so the checkmark grows from nothing even if
            // an earlier animation left it partway.
            if (Checked)
            {
                checkedImage.Scale = 0;

                opacityStart = 0;
                opacityEnd = 1;
                scaleStart = 0;
                scaleEnd = 1;
                easing = Easing.CubicIn;
            }

            else
            {
                opacityStart = 1;
                opacityEnd = 0;
                scaleStart = 1;
                scaleEnd = 0;
                easing = Easing.CubicOut;
            }

            // The background always uses CubicOut, while the checkmark uses CubicIn when checking
            // and CubicOut when unchecking.
            checkedIn = new Animation(d => checkedBackground.Opacity = d, opacityStart, opacityEnd, Easing.CubicOut);
            check = new Animation(d => checkedImage.Opacity = d, opacityStart, opacityEnd, easing);
            checkScale = new Animation(d => checkedImage.Scale = d, scaleStart, scaleEnd, easing);

            // Windows are fractions of the 600 ms length: background and checkmark fade over 0–360
            // ms, and the checkmark scales over 240–600 ms, overlapping the fade by 120 ms;
            // checking runs 0 to 1, unchecking 1 to 0.
            animation.Add(0, 0.6, checkedIn);
            animation.Add(0, 0.6, check);
            animation.Add(0.4, 1, checkScale);

            animation.Commit(this, "checkAnimation", length: 600);

            // The control itself is passed to both CanExecute and Execute, so a handler can read
            // Checked from its parameter.
            if (CheckedChangedCommand != null && CheckedChangedCommand.CanExecute(this))
            {
                CheckedChangedCommand.Execute(this);
            }
        }
    }
}
