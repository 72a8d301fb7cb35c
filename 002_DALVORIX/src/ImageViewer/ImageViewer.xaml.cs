/*
 * Shows a folder tree bound to a disk-backed category root, next to a list box of content items,
 * and filters the selected folder by a typed keyword. Settings arrive as dependency properties,
 * from XAML or from the parameterised constructor. They are read once the control is loaded, when
 * the tree is bound and then expanded toward StartPath. Changing the tree selection clears the old
 * folder's keyword and the search box, and typing pushes the text into the selected folder.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DALVORIX.ImageViewer;
using DALVORIX.ImageViewer.DiskItems;
using DALVORIX.ImageViewer.Misc;
using DALVORIX.PrintControls;


namespace DALVORIX.ImageViewer
{
	/// <summary>
	/// ImageViewer.xaml 的交互逻辑
	/// </summary>
    public partial class ImageViewer : UserControl
    {
        #region Dependency Properties
        /// <summary>
        /// Copied into the root category's Path when the control loads; the default is an empty
        /// string.
        /// </summary>
        public static readonly DependencyProperty RootPathProperty =
            DependencyProperty.Register("RootPath", typeof(string), typeof(ImageViewer), new PropertyMetadata(""));

        public static readonly DependencyProperty SelectedItemBackgroundBrushProperty =
            DependencyProperty.Register("SelectedItemBackgroundBrush", typeof(Brush), typeof(ImageViewer),new PropertyMetadata( new SolidColorBrush(Colors.Yellow)));
        
        public static readonly DependencyProperty StartPathProperty =
            DependencyProperty.Register("StartPath", typeof(string), typeof(ImageViewer), new PropertyMetadata(""));

        /// <summary>
        /// Pipe-separated wildcard patterns, passed unchanged to the root category's FileTypes on
        /// load and on refresh.
        /// </summary>
        public static readonly DependencyProperty FileTypeProperty =
            DependencyProperty.Register("FileType", typeof(string), typeof(ImageViewer), new PropertyMetadata("*.jpg|*.bmp|*.png|*.gif|*.tif"));

        /// <summary>
        /// Only DiskImage has a loading branch, so any other value leaves the tree without items.
        /// </summary>
        public static readonly DependencyProperty DisplayContentTypeProperty =
            DependencyProperty.Register("DisplayContentType", typeof(ContentType), typeof(ImageViewer), new PropertyMetadata(ContentType.DiskImage));
        #endregion
        #region Properties
        public string RootPath
        {
            set{ SetValue(RootPathProperty,value); }
            get{ return (string)(GetValue(RootPathProperty)); }
        }

        public Brush SelectedItemBackgroundBrush
        {
            set { SetValue(SelectedItemBackgroundBrushProperty, value); }
            get { return (Brush)(GetValue(SelectedItemBackgroundBrushProperty)); }
        }

        public string StartPath
        {
            set { SetValue( StartPathProperty, value ); }
            get { return (string)( GetValue( StartPathProperty ) ); }
        }

        public string FileType
        {
            set { SetValue( FileTypeProperty, value ); }
            get{ return (string)(GetValue( FileTypeProperty )); }
        }

        public ContentType DisplayContentType
        {
            set { SetValue( DisplayContentTypeProperty, value ); }
            get{return (ContentType)(GetValue( DisplayContentTypeProperty )); }

        }

        #endregion
        #region initialize
        public ImageViewer()
        {
            InitializeComponent();
            // In the designer the Loaded handler is never attached, so no resource lookup or tree
            // binding happens there.
            if( Utility.IsInDesign)
            {
                //no need to config controls
                return;
            }
            
            Loaded += DoLoaded;
        }

        public ImageViewer( ContentType type, string rootPath, string startPath, string fileTypes)
        {
            InitializeComponent();
            if ( Utility.IsInDesign )
            {
                //no need to config controls
                return;
            }
            
            DisplayContentType = type;
            RootPath = rootPath;
            StartPath = startPath;
            FileType = fileTypes;

            // The properties set above are only read when Loaded fires, so changes made between
            // construction and loading still take effect.
            Loaded += DoLoaded;
        }

        void DoLoaded( object sender, RoutedEventArgs e )
        {
            switch ( DisplayContentType )
            {
                case ContentType.DiskImage:
                    {
                        // The root object is the XAML resource keyed rootDisk, and its
                        // CategoryChildren become the tree's top-level items.
                        DiskCategoryItem root = FindResource( "rootDisk" ) as DiskCategoryItem;
                        root.Path = RootPath;
                        root.FileTypes = FileType;
                        tree.ItemsSource = root.CategoryChildren;
                        cateItemRoot = root;
                        break;
                    }
            }

            // Expansion toward StartPath is attempted only after the tree has been given its
            // items.
            if ( !string.IsNullOrEmpty( StartPath ) )
            {
                MoveToPath( StartPath );
            }
        }

        protected void MoveToPath( string path )
        {
            if ( !string.IsNullOrEmpty( path ) )
            {
                TreeViewHelper.ExpandPathTree( tree, path );
            }
        }
        #endregion
        #region Ui action handler
        private void Refresh_Click( object sender, RoutedEventArgs e )
        {
            // Rebinds the tree to the resource keyed root. It points that resource at the path
            // typed in edtRootPath and filters it by the current FileType.
            DiskCategoryItem cate = FindResource( "root" ) as DiskCategoryItem;
            cate.Path = edtRootPath.Text;
            cate.FileTypes = FileType;
            tree.ItemsSource = cate.CategoryChildren;
            cateItemRoot = cate;
        }

        private void search_TextChanged( object sender, TextChangedEventArgs e )
        {
            CategoryItem cate = tree.SelectedItem as CategoryItem;
            if ( null == cate )
            {
                return;
            }
            // Keywords shorter than three characters clear the filter instead of applying it:
            // typing "ab" sets null, and "abc" sets "abc".
            if ( search.Text.Length >= 3 )
            {
                cate.SearchKeyword = search.Text;
            }
            else
            {
                cate.SearchKeyword = null;
            }
        }

        private void tree_SelectedItemChanged( object sender, RoutedPropertyChangedEventArgs<object> e )
        {
            CategoryItem oldItem = e.OldValue as CategoryItem;
            if ( null != oldItem )
            {
                oldItem.SearchKeyword = null;
            }
            // If the box held text, clearing it raises TextChanged. By then tree.SelectedItem is
            // the newly selected folder, so its keyword is also reset to null.
            search.Text = "";
        }

        /// <summary>
        /// Null when nothing is selected in listBox or when the selection is not a ContentItem.
        /// </summary>
        public ContentItem SelectedItem { get { return (listBox.SelectedItem as ContentItem); } }

        /// <summary>
        /// The category root last bound to the tree, set by both the Loaded handler and
        /// Refresh_Click.
        /// </summary>
        CategoryItem cateItemRoot;
        #endregion
    }
}
