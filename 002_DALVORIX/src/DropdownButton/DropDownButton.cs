/*
 * Implements a WPF split button: a templated control whose drop-down part opens a context menu of
 * nested DropDownButton entries, and whose default action can be swapped with the entry last
 * picked. Executing DoDropCommand runs ExpandContext, which opens the ContextMenu of the drop-down
 * part, styles every item and wires each child's DelegateCommand so that raising it calls
 * cmd_CommandRaised. That handler exchanges command, title and images between the picked child and
 * the swap target, then raises PropertyChanged. Visual settings are dependency properties,
 * template parts are looked up by name on each access, and an optional storyboard fades the menu
 * in.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using DALVORIX.Commands;

namespace DALVORIX.DropdownButton
{
    // ReSharper disable once RedundantNameQualifier
    [TemplatePart(Name = PartDropDownButtonName, Type = typeof(FrameworkElement))]
    [TemplatePart(Name = PartDefaultImageName, Type = typeof(FrameworkElement))]
    [TemplatePart(Name = PartSeperatorName, Type = typeof(FrameworkElement))]
    [TemplatePart(Name = PartShortKeyName, Type = typeof(FrameworkElement))]
    [TemplatePart(Name = PartContentMenuName, Type = typeof(FrameworkElement))]
    #region DropDownButton定义
    public class DropDownButton : Control, System.ComponentModel.INotifyPropertyChanged
    {
        #region variance and templatePartName define
        /// <summary>
        /// Names the control template must give its parts; the Part* properties look them up with
        /// GetTemplateChild and get null when a part is missing or has another type.
        /// </summary>
        private const string PartShortKeyName = "PART_SHORTKEYAREA";
        private const string PartContentMenuName = "PART_CONTENTMENU";
        private const string PartDefaultImageName = "PART_DEFAULTIMAGE";
        private const string PartDropDownButtonName = "PART_DROPDOWNIMAGE";
        private const string PartSeperatorName = "PART_DROPDOWNSEPERATE";

        /// <summary>
        /// Backs IsSupportChangeLatestStatus; true by default, so a picked menu entry swaps with
        /// the target button unless this is turned off.
        /// </summary>
        private bool isSupportChangeLatestStatus = true;

        public static RoutedCommand DoDropCommand;

        static DropDownButton()
        {
            #region DoDropCommand 注册

            // One static command shared by all DropDownButton instances; each instance's binding
            // routes it to that instance's ExpandContext.
            DoDropCommand = new RoutedCommand("DoDropCommand", typeof(DropDownButton));

            #endregion

            #region 应用默认样式
            // Makes WPF look up the default style and template in theme resources keyed by this
            // type; without it the Control base style applies and no template parts exist.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DropDownButton), new FrameworkPropertyMetadata(typeof(DropDownButton)));

            #endregion
        }

        #endregion

        #region 依赖属性

        /// <summary>
        /// Defaults to a left margin of 20 and zero on the other sides.
        /// </summary>
        public static readonly DependencyProperty ShortKeyMarginProperty =
            DependencyProperty.Register("ShortKeyMargin", typeof(Thickness), typeof(DropDownButton), new PropertyMetadata(new Thickness(20, 0, 0, 0)));



        public static readonly DependencyProperty InputGestureTextProperty =
            DependencyProperty.Register("InputGestureText", typeof(string), typeof(DropDownButton));

        /// <summary>
        /// Length of the fade-in in PlayAnimationForMenu, defaulting to 0.8 seconds; used for both
        /// the storyboard and its animation.
        /// </summary>
        public static readonly DependencyProperty AnimationTimeSpanProperty = 
            DependencyProperty.Register("AnimationTimeSpan", typeof (TimeSpan), typeof (DropDownButton), new PropertyMetadata(TimeSpan.FromSeconds(0.8)));

        /// <summary>
        /// When true, which is the default, ExpandContext replaces each collected menu item's Style
        /// with the MyMenuItemStyle resource every time the menu opens.
        /// </summary>
        public static readonly DependencyProperty IsUseDefaultDropDownMenuStyleProperty =
            DependencyProperty.Register("IsUseDefaultDropDownMenuStyle", typeof (bool), typeof (DropDownButton), new PropertyMetadata(true));

        /// <summary>
        /// When false, PlayAnimationForMenu returns without building a storyboard, so the menu
        /// opens without a fade.
        /// </summary>
        public static readonly DependencyProperty IsSupportExpandingAnimationProperty = 
            DependencyProperty.Register("IsSupportExpandingAnimation", typeof (bool), typeof (DropDownButton), new PropertyMetadata(true));

        public static readonly DependencyProperty MaximalDefaultImageHeightProperty = 
            DependencyProperty.Register("MaximalDefaultImageHeight", typeof(double), typeof (DropDownButton), new PropertyMetadata(40d));

        /// <summary>
        /// Height added per menu item when ExpandContext sums extraHeight; defaults to 40.
        /// </summary>
        public static readonly DependencyProperty MinimalDefaultImageHeightProperty =
            DependencyProperty.Register("MinimalDefaultImageHeight", typeof(double), typeof(DropDownButton), new PropertyMetadata(40d));

        public static readonly DependencyProperty MinimalDefaultImageWidthProperty =
            DependencyProperty.Register("MinimalDefaultImageWidth", typeof(double), typeof(DropDownButton), new PropertyMetadata(40d));


        /// <summary>
        /// The default brush is one instance held in the metadata and shared by every button that
        /// does not set its own.
        /// </summary>
        public static readonly DependencyProperty MouseHoverBackgroundProperty =
            DependencyProperty.Register("MouseHoverBackground", typeof(Brush), typeof(DropDownButton), new PropertyMetadata(new SolidColorBrush(Colors.Black)));

        /// <summary>
        /// 默认按下执行的命令
        /// </summary>
        public static readonly DependencyProperty DefaultCommandProperty = 
            DependencyProperty.Register("DefaultCommand", typeof(ICommand), typeof(DropDownButton),new PropertyMetadata(OnCommandChanged));

        public static readonly DependencyProperty ChildContainerVisibilityProperty =
            DependencyProperty.Register("ChildContainerVisibility", typeof(Visibility), typeof(DropDownButton), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// 正在容器中
        /// </summary>
        public static readonly DependencyProperty IsInContainerProperty = 
            DependencyProperty.Register("IsInContainer", typeof(bool), typeof(DropDownButton), new PropertyMetadata(false));

        /// <summary>
        /// Defaults to 90, while MaxTitleWidth below defaults to 200.
        /// </summary>
        public static readonly DependencyProperty TitleWidthProperty =
            DependencyProperty.Register("TitleWidth", typeof(double), typeof(DropDownButton), new PropertyMetadata(90d));

        public static readonly DependencyProperty MaxTitleWidthProperty = 
            DependencyProperty.Register("MaxTitleWidth", typeof(double), typeof(DropDownButton), new PropertyMetadata(200d));

        public static readonly DependencyProperty DetailCommentProperty =
            DependencyProperty.Register("DetailComment", typeof(string), typeof(DropDownButton));

        /// <summary>
        /// 菜单项名称
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(DropDownButton));

        /// <summary>
        /// 菜单子项集合
        /// </summary>
        public static readonly DependencyProperty DropDownContextMenuProperty =
            DependencyProperty.Register("DropDownContextMenu", typeof(ContextMenu), typeof(DropDownButton), new PropertyMetadata(null, ContextMenuChangedEvent));

        public static readonly DependencyProperty DropDownButtonHoverImageProperty =
            DependencyProperty.Register("DropDownButtonHoverImage", typeof(ImageSource), typeof(DropDownButton));

        public static readonly DependencyProperty DefaultButtonMouseHoverImageProperty =
            DependencyProperty.Register("DefaultButtonMouseHoverImage", typeof(ImageSource), typeof(DropDownButton));

        public static readonly DependencyProperty DefaultButtonImageProperty =
            DependencyProperty.Register("DefaultButtonImage", typeof(ImageSource), typeof(DropDownButton));

        public static readonly DependencyProperty SeperatorImageProperty =
            DependencyProperty.Register("SeperatorImage", typeof(ImageSource), typeof(DropDownButton));

        public static readonly DependencyProperty DropDownButtonImageProperty =
            DependencyProperty.Register("DropDownButtonImage", typeof(ImageSource), typeof(DropDownButton));

        #endregion

        #region Constructor

        /// <summary>
        /// Each instance needs its own entry in CommandBindings; a routed command with no binding
        /// along its route reports CanExecute false, so DoDropCommand would be disabled inside this
        /// button.
        /// </summary>
        public DropDownButton()
        {
            #region 注册命令执行事件
            // Each button binds DoDropCommand to its own ExpandContext and CanExpandContext.
            this.CommandBindings.Add(new CommandBinding(DoDropCommand, ExpandContext, CanExpandContext));
            #endregion
        }

        #endregion




        #region OnClickEvent Excute

        /// <summary>
        /// 能否执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CanExpandContext(object sender, CanExecuteRoutedEventArgs e)
        {
            // Always executable, so elements bound to DoDropCommand are never disabled by this
            // binding.
            e.CanExecute = true;
        }

        /// <summary>
        /// Opens the drop-down menu, styles and wires every item at every depth, then starts the
        /// optional fade-in.
        /// </summary>
        private void ExpandContext(object sender, ExecutedRoutedEventArgs e)
        {
            // sender is the element owning the CommandBinding, this button. The menu opened is the
            // ContextMenu of the PART_DROPDOWNIMAGE part, not DropDownContextMenu, so the template
            // must be applied and that part must carry a ContextMenu.
            DropDownButton root = (DropDownButton)sender;
            ContextMenu cm = root.PartDropDownButton.ContextMenu;

            #region 应用容器菜单项样式

            // Lookup starts at this element and walks up to application and theme resources; if
            // nothing is found, ms is null and assigning it below clears each item's Style.
            ComponentResourceKey cmKey = new ComponentResourceKey(typeof(DropDownMenuItem), "MyMenuItemStyle");
            Style ms = TryFindResource(cmKey) as Style;

            #endregion

            // Swap target for picked entries: the menu's logical parent when that is a
            // DropDownButton, otherwise the button that opened the menu.
            DropDownButton parent = cm.Parent as DropDownButton;
            if (parent == null)
            {
                parent = root;
            }

            cm.PlacementTarget = root;
            // Only an unrotated button, a RotateTransform of angle 0, forces Bottom placement; any
            // other transform leaves the menu's Placement as already set.
            RotateTransform rot = RenderTransform as RotateTransform;
            if (rot != null)
            {
                if (rot.Angle == 0)
                {
                    cm.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                }
            }
            cm.IsOpen = true;

            #region 实现ContextMenu展开时的动画行为

            // Worked example with the defaults of 40 and equal top and bottom borders: three items
            // give 40 + 3 × (40 + 0) + 2 = 162. This button's own height and border are used, not
            // each child's.
            double extraHeight = MinimalDefaultImageHeight;//子项高度延伸

            var items = new System.Collections.Generic.List<System.Windows.Controls.MenuItem>();
            // Collects MenuItems at all nesting depths, so submenu entries also receive the style
            // and the swap wiring.
            GetAllContextSubMenuItem(cm, ref items);
            double borderDifference = BorderThickness.Bottom - BorderThickness.Top;
            foreach (MenuItem item in items)
            {
                if (item != null)
                {

                    if (IsUseDefaultDropDownMenuStyle)
                    {
                        item.Style = ms;
                    }

                    // Precondition: every collected MenuItem must have a DropDownButton as Header
                    // whose DefaultCommand is a DelegateCommand, since both are dereferenced
                    // without checks.
                    var child = item.Header as DropDownButton;

                    extraHeight = extraHeight + MinimalDefaultImageHeight + borderDifference;

                    DelegateCommand cmd = child.DefaultCommand as DelegateCommand;
                    // The args hold both sides of a possible swap, the child with its command and
                    // the target with its command, captured when the menu opens.
                    cmd.CommandArgs = new CommandEventArgs
                    {
                        MyObject = child,
                        RootObject = parent,
                        CurrentCommand = child.DefaultCommand,
                        RootCommand = parent.DefaultCommand
                    };
                    // Removing before adding keeps one subscription per command when the menu is
                    // opened again; removing a handler that was not attached does nothing.
                    cmd.CommandRaised -= new EventHandler(cmd_CommandRaised);
                    cmd.CommandRaised += new EventHandler(cmd_CommandRaised);
                }
            }


            extraHeight = extraHeight + 2;

            PlayAnimationForMenu(cm, extraHeight);

            #endregion
        }

        /// <summary>
        /// Depth-first, each parent before its children; entries that are not MenuItems, such as
        /// separators, are skipped together with anything under them. An empty menu leaves the list
        /// unchanged.
        /// </summary>
        private void GetAllContextSubMenuItem(ItemsControl menu, ref System.Collections.Generic.List<System.Windows.Controls.MenuItem> allMenus)
        {
            foreach (var m in menu.Items)
            {
                if (m is MenuItem)
                {
                    var menuItem = m as MenuItem;
                    allMenus.Add(menuItem);
                    if (menuItem.Items.Count > 0)
                    {
                        GetAllContextSubMenuItem(menuItem, ref allMenus);
                    }
                }
            }
        }

        /// <summary>
        /// Runs when a wired child command is raised and exchanges the child's command, title and
        /// images with those of the swap target.
        /// </summary>
        private void cmd_CommandRaised(object sender, EventArgs e)
        {
            // A pick swaps once: a later click on the root runs the command without swapping.
            ((DelegateCommand)sender).CommandRaised -= new EventHandler(cmd_CommandRaised);
            // The handler is already detached here, so with swapping off this pick and any later
            // ones are ignored until ExpandContext wires the commands again on the next opening.
            if (!IsSupportChangeLatestStatus)
            {
                return;
            }
            // Relies on the command passing the CommandEventArgs set in ExpandContext as e; from
            // is the picked child and to is the swap target.
            var arg = e as CommandEventArgs;
            var from = arg.MyObject as DropDownButton;
            var to = arg.RootObject as DropDownButton;
            // Snapshot of the target taken before it is overwritten; without it the child would
            // receive its own new values back.
            var oldRoot = Utility.CloneElement(to) as DropDownButton;
            // Example: the target shows Copy and runs CopyCommand, the picked child shows Paste
            // with PasteCommand; afterwards the target shows Paste and runs PasteCommand, and the
            // child shows Copy with CopyCommand.
            to.DefaultCommand = arg.CurrentCommand;
            to.Title = from.Title;
            to.DefaultButtonImage = from.DefaultButtonImage;
            to.DefaultButtonMouseHoverImage = from.DefaultButtonMouseHoverImage;

            from.DefaultCommand = arg.RootCommand;
            from.Title = oldRoot.Title;
            from.DefaultButtonImage = oldRoot.DefaultButtonImage;
            from.DefaultButtonMouseHoverImage = oldRoot.DefaultButtonMouseHoverImage;
            // The dependency properties already notify their bindings; these events reach
            // INotifyPropertyChanged listeners. When this button is also the target, it raises the
            // event twice.
            this.OnPropertyChanged("DefaultButtonImage");
            from.OnPropertyChanged("DefaultButtonImage");
            to.OnPropertyChanged("DefaultButtonImage");
        }

        /// <summary>
        /// 播放菜单动画
        /// </summary>
        /// <param name="targetObject"></param>
        /// <param name="targetValue"></param>
        private void PlayAnimationForMenu(DependencyObject targetObject, double targetValue)
        {
            if (IsSupportExpandingAnimation)
            {
                var menu = (ContextMenu)targetObject;
                //下面3行代码都是新建动画，只后把新建的动画Begin起来
                var sb = new Storyboard();
                // Storyboard and animation share one Duration, so the fade ends exactly when the
                // storyboard does.
                var duration = new Duration(AnimationTimeSpan);
                sb.Duration = duration;

                var fade = new DoubleAnimation
                {
                    Duration = duration,
                    From = 0,
                    To = 1
                };

                sb.Children.Add(fade);
                // Targeting the menu object itself lets Begin run with no containing element or
                // name scope.
                Storyboard.SetTarget(fade, menu);
                Storyboard.SetTargetProperty(fade, new PropertyPath("Opacity"));
                // With the default HoldEnd fill behavior, the menu's opacity stays at 1 once the
                // fade completes.
                sb.Begin();
            }
        }


        #region

        /// <summary>
        /// These CLR wrappers only forward to GetValue and SetValue; XAML and bindings set the
        /// values without calling them, so logic placed here would be skipped.
        /// </summary>
        public Thickness ShortKeyMargin
        {
            get
            {
                return (Thickness)GetValue(ShortKeyMarginProperty);
            }
            set
            {
                SetValue(ShortKeyMarginProperty, value);
            }
        }
        /// <summary>
        /// 快捷键文本
        /// </summary>
        public string InputGestureText
        {
            get
            {
                return (string)GetValue(InputGestureTextProperty);
            }
            set
            {
                SetValue(InputGestureTextProperty, value);
            }
        }

        /// <summary>
        /// 获取或设置动画时间跨度，默认0.8秒
        /// </summary>
        public TimeSpan AnimationTimeSpan
        {
            get
            {
                return (TimeSpan)GetValue(AnimationTimeSpanProperty);
            }
            set
            {
                SetValue(AnimationTimeSpanProperty, value);
            }
        }

        public bool IsUseDefaultDropDownMenuStyle
        {
            get
            {
                return (bool)GetValue(IsUseDefaultDropDownMenuStyleProperty);
            }
            set
            {
                SetValue(IsUseDefaultDropDownMenuStyleProperty, value);
            }
        }

        public bool IsSupportExpandingAnimation
        {
            get
            {
                return (bool)GetValue(IsSupportExpandingAnimationProperty);
            }
            set
            {
                SetValue(IsSupportExpandingAnimationProperty, value);
            }
        }
        public double MaximalDefaultImageHeight
        {
            get
            {
                return (double)GetValue(MaximalDefaultImageHeightProperty);
            }
            set
            {
                SetValue(MaximalDefaultImageHeightProperty, value);
            }
        }

        /// <summary>
        /// 属性，获取或设置默认按钮的最小高度
        /// </summary>

        public double MinimalDefaultImageHeight
        {
            get
            {
                return (double)GetValue(MinimalDefaultImageHeightProperty);
            }
            set
            {
                SetValue(MinimalDefaultImageHeightProperty, value);
            }
        }
        /// <summary>
        /// 最小宽度
        /// </summary>
        public double MinimalDefaultImageWidth
        {
            get
            {
                return (double)GetValue(MinimalDefaultImageWidthProperty);
            }
            set
            {
                SetValue(MinimalDefaultImageWidthProperty, value);
            }
        }



        public Brush MouseHoverBackground
        {
            get
            {
                return (Brush)GetValue(MouseHoverBackgroundProperty);
            }
            set
            {
                SetValue(MouseHoverBackgroundProperty, value);
            }
        }


        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Swapped with a child's command when an entry is picked; ExpandContext requires each
        /// child button to hold a DelegateCommand here.
        /// </summary>
        public ICommand DefaultCommand
        {
            get
            {
                return (ICommand)GetValue(DefaultCommandProperty);
            }
            set
            {
                SetValue(DefaultCommandProperty, value);
            }
        }



        public Visibility ChildContainerVisibility
        {
            get
            {
                return (Visibility)GetValue(ChildContainerVisibilityProperty);
            }
            set
            {
                SetValue(ChildContainerVisibilityProperty, value);
            }
        }
        public bool IsInContainer
        {
            get
            {
                return (bool)GetValue(IsInContainerProperty);
            }
            set
            {
                SetValue(IsInContainerProperty, value);
            }
        }

        public double TitleWidth
        {
            get
            {
                return (double)GetValue(TitleWidthProperty);
            }
            set
            {
                SetValue(TitleWidthProperty, value);
            }
        }

        public double MaxTitleWidth
        {
            get
            {
                return (double)GetValue(MaxTitleWidthProperty);
            }
            set
            {
                SetValue(MaxTitleWidthProperty, value);
            }
        }

        public string DetailComment
        {
            get
            {
                return (string)GetValue(DetailCommentProperty);
            }
            set
            {
                SetValue(DetailCommentProperty, value);
            }
        }
        public string Title
        {
            get
            {

                return (string)GetValue(TitleProperty);
            }
            set
            {
                SetValue(TitleProperty, value);
            }
        }
        public ContextMenu DropDownContextMenu
        {
            get
            {
                return (ContextMenu)GetValue(DropDownContextMenuProperty);
            }
            set
            {
                SetValue(DropDownContextMenuProperty, value);
            }
        }

        public ImageSource DropDownButtonHoverImage
        {
            get
            {
                return (ImageSource)GetValue(DropDownButtonHoverImageProperty);
            }
            set
            {
                SetValue(DropDownButtonHoverImageProperty, value);
            }
        }
        public ImageSource DefaultButtonMouseHoverImage
        {
            get { return (ImageSource)GetValue(DefaultButtonMouseHoverImageProperty); }
            set { SetValue(DefaultButtonMouseHoverImageProperty, value); }
        }
        public ImageSource DefaultButtonImage
        {
            get
            {
                return (ImageSource)GetValue(DefaultButtonImageProperty);
            }
            set
            {
                SetValue(DefaultButtonImageProperty, value);
            }
        }
        public ImageSource SeperatorImage
        {
            get
            {
                return (ImageSource)GetValue(SeperatorImageProperty);
            }
            set
            {
                SetValue(SeperatorImageProperty, value);
            }
        }

        public ImageSource DropDownButtonImage
        {
            get
            {
                return (ImageSource)GetValue(DropDownButtonImageProperty);
            }
            set
            {
                SetValue(DropDownButtonImageProperty, value);
            }
        }

        #endregion

        #region Controls Properties
        private static void ContextMenuChangedEvent(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {


        }
        #endregion







        #endregion


        #region Control Properties

        /// <summary>
        /// Each access runs a new template lookup; the result is null before the template is
        /// applied or when the part is absent or of another type.
        /// </summary>
        public TextBlock PartShortKey
        {
            get
            {
                TextBlock element = this.GetTemplateChild(PartShortKeyName) as TextBlock;
                return element;
            }
        }

        public ContextMenu PartContentMenu
        {
            get
            {
                var element = this.GetTemplateChild(PartContentMenuName) as ContextMenu;
                return element;
            }
        }
        public ImageButton PartDefaultImage
        {
            get
            {
                var element = this.GetTemplateChild(PartDefaultImageName) as ImageButton;
                return element;
            }
        }

        /// <summary>
        /// ExpandContext reads this part's ContextMenu, so the template must supply it as an
        /// ImageButton.
        /// </summary>
        public ImageButton PartDropDownButton
        {
            get
            {
                ImageButton element = this.GetTemplateChild(PartDropDownButtonName) as ImageButton;
                return element;
            }
        }

        public System.Windows.Controls.Image PartSeperator
        {
            get
            {
                var element = this.GetTemplateChild(PartSeperatorName) as System.Windows.Controls.Image;
                return element;
            }
        }

        #endregion

        #region Override event

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();


        }


        #endregion



        #region IAccessible Implementation
        /// <summary>
        /// Supplies the UI Automation peer that accessibility clients use to inspect this control.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new DropDownButtonAutomationPeer(this);
        }

        #endregion

        #region 重载方法

        protected override Size MeasureOverride(Size constraint)
        {
            return base.MeasureOverride(constraint);

        }
        #endregion

        #region INotifyPropertyChanged interface

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with this button as sender; does nothing when no handler is
        /// attached.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion


        /// <summary>
        /// Plain CLR property, not a dependency property, so it cannot be styled or be a binding
        /// target; cmd_CommandRaised reads it on the button whose ExpandContext wired the commands.
        /// </summary>
        public bool IsSupportChangeLatestStatus
        {
            get { return isSupportChangeLatestStatus; }
            set { isSupportChangeLatestStatus = value; }
        }
    }
    #endregion
}
