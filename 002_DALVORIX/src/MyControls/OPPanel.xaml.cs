/*
 * Hosts a caller-supplied UserControl inside a titled dialog, sizes the dialog from that control's
 * Width and Height, and hides itself on close or submit. Both constructors go through
 * DoPrepareInfo. The five-argument one first registers a validation callback, which submit_Click
 * checks before it collapses the panel and passes the hosted control to the submit callback.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace DALVORIX.MyControls
{
    public partial class OPPanel : UserControl
    {

        private OnSubmit onSubmit;
        private OnValidation onValidation;

        public OPPanel(string title,UserControl panel,OnSubmit onSubmit,bool isShowSubmit)
        {
            InitializeComponent();

            DoPrepareInfo(title, panel, onSubmit, isShowSubmit);
        }

        public UserControl Panel { get; set; }

        private void DoPrepareInfo(string title, UserControl panel, OnSubmit onSubmit, bool isShowSubmit)
        {
            if (isShowSubmit)
            {
                submit.Visibility = Visibility.Visible;
            }
            else
            {
                submit.Visibility = Visibility.Collapsed;
            }
            dialogPanel.Title = title;
            Panel = panel;
            System.Windows.Controls.Panel.SetZIndex(panel, 100);
            content.Children.Add(panel);
            this.onSubmit += onSubmit;
            // The dialog is 10 wider and 80 taller than the hosted control, so a 300x200 panel
            // gives a 310x280 dialog; an unset (NaN) Width or Height stays NaN here.
            dialogPanel.Width = panel.Width + 10;
            dialogPanel.Height = panel.Height + 80;
            dialogPanel.OnClose += ClosePanel;
            mask.MouseLeftButtonDown += new MouseButtonEventHandler(mask_MouseLeftButtonDown);

            this.submit.Click += new RoutedEventHandler(submit_Click);
        }

        public OPPanel(string title, UserControl panel, OnSubmit onSubmit, OnValidation onDoValidation, bool isShowSubmit)
        {
            InitializeComponent();

            this.onValidation += onDoValidation;

            DoPrepareInfo(title, panel, onSubmit, isShowSubmit);
        }

        void submit_Click(object sender, RoutedEventArgs e)
        {
            // Any validation result other than a boolean true, including null, keeps the panel
            // open; with no validator, submit always proceeds.
            if (onValidation != null && !(onValidation.Invoke(Panel) as bool?).GetValueOrDefault())
            {
                return;
            }
            
            // The panel is hidden before onSubmit runs, so the callback sees it already collapsed.
            this.Visibility = Visibility.Collapsed;
            if (onSubmit != null)
            {
                onSubmit(Panel);
            }
        }

        public void ClosePanel(object sender, RoutedEventArgs e)
        {
            this.Visibility = Visibility.Collapsed;
        }

        void mask_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }
    }
}
