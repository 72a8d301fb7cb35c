/*
 * Base window for dialogs that centers itself, closes on Escape and can play an open and close
 * animation chosen by name. The first dialog constructed scans the running assembly for enabled
 * animation classes and fills the shared GlobalHolderVars.AllAnimationTypes map, keyed by
 * lower-case display name. On Loaded the dialog looks up X_AnimationType in that map and builds an
 * IDialogAnimation around itself. OnClosing then cancels the first close, runs the close animation
 * and closes again once AnimationEndedEvent fires.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using DALVORIX.DialogAnimations;

namespace DALVORIX
{
    public class BaseFadeDialog : Window, IDisposable
    {
        //动画类型
        private readonly string DefaultAnimation;
        /// <summary>
        /// Attached flag read by FindFirstModalDialog; it defaults to false, so a window counts as
        /// modal only when this is set on it.
        /// </summary>
        public static readonly DependencyProperty IsModalProperty = DependencyProperty.RegisterAttached("IsModalProperty", typeof (bool), typeof (Window), new PropertyMetadata(false));

        /// <summary>
        /// Trimmed and lower-cased on Loaded, so "FadeAnimation" and " fadeanimation " pick the
        /// same class; a name with no match leaves the dialog without animation.
        /// </summary>
        public static readonly DependencyProperty X_AnimationTypeProperty = DependencyProperty.Register("X_AnimationType", typeof (string), typeof (BaseFadeDialog));
        public string X_AnimationType
        {
            get { return (string) GetValue(X_AnimationTypeProperty); }
            set { SetValue(X_AnimationTypeProperty, value); }
        }

        public static readonly DependencyProperty X_IsSupportAnimationProperty = DependencyProperty.Register("X_IsSupportAnimation", typeof (bool), typeof (BaseFadeDialog));
        public bool X_IsSupportAnimation
        {
            get { return (bool) GetValue(X_IsSupportAnimationProperty); }
            set { SetValue(X_IsSupportAnimationProperty, value); }
        }

        /// <summary>
        /// Zero by default; only a positive value replaces the duration the animation class sets in
        /// its constructor.
        /// </summary>
        public static readonly DependencyProperty X_AnimationTimeProperty = DependencyProperty.Register("X_AnimationTime", typeof (TimeSpan), typeof (BaseFadeDialog));
        public TimeSpan X_AnimationTime
        {
            get { return (TimeSpan) GetValue(X_AnimationTimeProperty); }
            set { SetValue(X_AnimationTimeProperty, value); }
        }

        public BaseFadeDialog()
        {
            this.DefaultAnimation = "FadeAnimation";
            // Escape goes through Close, so it also plays the close animation.
            this.PreviewKeyDown += (sender, e) =>
                                       {
                                           if (e.Key == Key.Escape)
                                               this.Close();
                                       };
            // When no owner is set, the dialog adopts the current top modal window, or else the
            // main window, as owner and centers on screen.
            if (Owner != null)
            {
                WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            else
            {
                if (this != ActiveModalWindow)
                {
                    Owner = ActiveModalWindow;
                }
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            ShowInTaskbar = false;
            ResizeMode = ResizeMode.NoResize;
            IsOverridingWindowsChrome = false;

            #region 动画类型初始化
            // The registry is shared and filled only while empty, so the scan runs once, for the
            // first dialog constructed.
            if (GlobalHolderVars.AllAnimationTypes.Count < 1)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                Type[] types = assembly.GetTypes();

                // Candidates must be non-public concrete classes whose full name contains
                // DialogAnimations and that carry MyAnimationAttribute; Activator later needs a
                // public constructor taking the Window.
                types.Where(c => c.IsNotPublic
                                 && c.IsClass
                                 && !c.IsInterface
                                 && !c.IsAbstract
                                 && c.FullName.Contains("DialogAnimations")
                                 && c.GetCustomAttributes(typeof(MyAnimationAttribute), true).Length > 0)
                    .ToList()
                    .ForEach(item =>
                    {
                        var attr = Attribute.GetCustomAttribute(item, typeof(MyAnimationAttribute)) as MyAnimationAttribute;
                        if (attr != null && attr.IsEnable)
                        {
                            // Keys use the same trim and lower-casing as BaseDialog_Loaded, so
                            // lookups match; classes with IsEnable false are left out.
                            GlobalHolderVars.AllAnimationTypes.Add(attr.DisplayName.Trim().ToLower(), item);
                        }
                    });
            }
            #endregion

            this.X_IsSupportAnimation = true;
            Loaded += this.BaseDialog_Loaded;
        }

        /// <summary>
        /// Null without a running Application; otherwise the innermost active modal window under
        /// MainWindow, falling back to MainWindow itself.
        /// </summary>
        public Window ActiveModalWindow
        {
            get
            {
                if (Application.Current == null) return null;
                Window firstModalWnd = FindFirstModalDialog(Application.Current.MainWindow);
                if (firstModalWnd == null)
                    return Application.Current.MainWindow;
                return firstModalWnd;
            }
        }
        /// <summary>
        /// Depth-first: owned windows are searched before their owner, so the innermost match wins;
        /// a match must be flagged modal, enabled, visible and active.
        /// </summary>
        private static Window FindFirstModalDialog(Window ownerWindow)
        {
            if (ownerWindow != null)
            {
                if (ownerWindow.OwnedWindows != null && ownerWindow.OwnedWindows.Count > 0)
                {
                    Window firstModalWnd = null;
                    foreach (Window modalWnd in ownerWindow.OwnedWindows)
                    {
                        firstModalWnd = FindFirstModalDialog(modalWnd);
                        if (firstModalWnd != null)
                            return firstModalWnd;
                    }

                }
                if (((bool)ownerWindow.GetValue(IsModalProperty)) && ownerWindow.IsEnabled && ownerWindow.IsVisible && ownerWindow.IsActive)
                    return ownerWindow;
            }
            return null;
        }


        /// <summary>
        /// Runs once the window has its size, which the animation classes read to compute centered
        /// positions.
        /// </summary>
        private void BaseDialog_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.X_IsSupportAnimation)
            {
                if (this.X_AnimationType == null)
                {
                    this.X_AnimationType = this.DefaultAnimation;
                }

                this.X_AnimationType = this.X_AnimationType.Trim().ToLower();
                if (GlobalHolderVars.AllAnimationTypes.ContainsKey(X_AnimationType))
                {
                    // The type is created with this window as its only constructor argument; the
                    // cast gives null for a type that does not implement IDialogAnimation.
                    this.animation = Activator.CreateInstance(GlobalHolderVars.AllAnimationTypes[X_AnimationType], new object[] { this }) as IDialogAnimation;
                }

                // Example: an X_AnimationTime of 500 ms replaces the left-to-right animation's 300
                // ms default; zero keeps the default.
                if (this.animation != null && this.X_AnimationTime.TotalMilliseconds > 0)
                {
                    this.animation.AnimationTime = this.X_AnimationTime;
                }

                if (this.animation != null)
                {
                    this.animation.CallLoadAnimation();
                }
            }
        }

        public void Close(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }
        private void DoDragMove(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// Stays null when animation is off or the name is unknown, and then closing is not
        /// delayed.
        /// </summary>
        private IDialogAnimation animation;
        private bool _forceClose;//控制动画是否结束
        private bool? myResult;
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (IsOverridingWindowsChrome)
            {
                FrameworkElement titleBar = GetTemplateChild("Caption") as FrameworkElement;
                if (titleBar != null)
                    titleBar.MouseLeftButtonDown += this.DoDragMove;
            }
        }
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (IsOverridingWindowsChrome)
                this.SetResourceReference(StyleProperty, "DefaultDialogStyle");
        }

        /// <summary>
        /// Read only in OnInitialized and OnApplyTemplate, so changing it after those run alters
        /// neither the style nor the drag hook.
        /// </summary>
        public bool IsOverridingWindowsChrome { get; set; }

        /// <summary>
        /// With an animation, the first close is cancelled and the close animation runs. When it
        /// ends, _forceClose lets the second Close through. DialogResult is saved first so the
        /// second close can report it.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            if (this.X_IsSupportAnimation)
            {
                this.myResult = this.DialogResult;
                if (!this._forceClose)
                {
                    if (this.animation != null)
                    {
                        e.Cancel = true;
                        // A handler is added on each cancelled close; its own Close passes
                        // OnClosing because _forceClose is already true.
                        this.animation.AnimationEndedEvent += (m, n) =>
                        {
                            try
                            {
                                this._forceClose = true;

                                // Setting DialogResult closes a window shown with ShowDialog; on a
                                // window opened with Show it throws InvalidOperationException,
                                // which leads to the plain Close below.
                                this.DialogResult = this.myResult;
                                this.Close();
                            }
                            catch (System.InvalidOperationException)
                            {
                                // 直接调用的 this.Close()、this.Show() 会报错
                                this.Close();
                            }
                        };
                        this.animation.CallCloseAnimation();
                    }
                }
            }

        }

        /// <summary>
        /// Window.Close raises Closing, so disposing still goes through OnClosing and, with an
        /// animation, waits for it to end.
        /// </summary>
        void IDisposable.Dispose()
        {
            base.Close();
        }
    }
}
