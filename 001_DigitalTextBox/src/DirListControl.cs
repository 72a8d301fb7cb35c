/*
 * Builds a file-browser tree in a user control: a local root holding a My Computer entry, optional
 * special folders and drives, and an optional network root with one fixed share. Selecting a node,
 * or pressing Enter in the text box, goes through ShowDirInfoByPath or ShowFilesInDir. These add
 * file and subfolder nodes and open each file to see whether it is an image. They then pass the
 * image paths, and unless display is deferred the preview image lists, to delegates the host
 * assigns. Each node's Name is its full path, or a root or My Computer key, and that is how the
 * loaders tell nodes apart. The imageProp flags switch each feature on or off, while selectItem,
 * files and directory are state the loaders overwrite on every call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace DigitalTextBox
{
    public partial class DirListControl : UserControl
    {
        /// <summary>
        /// Fixed share shown under the network root when X_IsSupportNetwork is set. It is used as
        /// both the node key and its text, and it is read once, when LoadDirInfo runs.
        /// </summary>
        private const string TestNetworkNode = "\\\\fileserver.example\\Temporary_Storage";

        public delegate void Del_ShowSelectedImage(string imageFile);
        public delegate void Del_ShowSelectedImageListInDir(ImageList smallImageList, ImageList largeImageList, string[] imageURL);
        public delegate void Del_ShowSelectedImageListInDir_LaterDisplay(string[] imageURL);

        public enum LoginResultType
        {
            LogonCancel = 0,
            LogonOk = 1,
            HasLogon = 2,
            InvalidServerName = 3,
            InvalidUsrenameOrPwd = 4,
            InvalidLogon = 5,
        }

        /// <summary>
        /// Called with a file path when a selected node, or a path typed into the text box, names a
        /// file. The tree path only calls it once the file has loaded as an image.
        /// </summary>
        public Del_ShowSelectedImage ShowSelectedImage;
        /// <summary>
        /// Gets the small and large preview lists plus the image paths when X_IslaterDisplayImage
        /// is false. Anything it throws is caught and dropped by an empty catch.
        /// </summary>
        public Del_ShowSelectedImageListInDir ShowSelectedImageListInDir;
        /// <summary>
        /// Gets only the image paths when X_IslaterDisplayImage is true. An exception from it is
        /// traced and rethrown as a new generic Exception, which ShowDirInfoByPath catches when the
        /// call came through the tree.
        /// </summary>
        public Del_ShowSelectedImageListInDir_LaterDisplay ShowSelectedImageListInDir_LaterDisplay;

        #region Properties
        /// <summary>
        /// Used as both Text and Name of the local root, and compared with Text in
        /// treeView1_AfterSelect. A change takes effect only when LoadDirInfo next rebuilds the
        /// tree.
        /// </summary>
        string localNodeName = "Local";
        public string LocalNodeName
        {
            get { return localNodeName; }
            set { localNodeName = value; }
        }
        
        /// <summary>
        /// Also the key ShwoRemoteDir uses to find the network root. If it is changed without a
        /// Refresh, that lookup no longer finds the root built under the old name.
        /// </summary>
        string networkNodeName = "Network";
        public string NetworkNodeName
        {
            get { return networkNodeName; }
            set { networkNodeName = value; }
        }
        #endregion
        
        /// <summary>
        /// The flags are read at each call. The constructor builds the tree with the default
        /// values, so flag changes made afterwards only show after Refresh.
        /// </summary>
        public DirListControlProperty imageProp = new DirListControlProperty();
        public DirListControl()
        {
            InitializeComponent();
            // Hidden until ShowFilesInDir shows it for a folder read. ShowDirInfoByPath and the
            // text-box handler hide it again.
            this.progressBar1.Visible = false;
            
            this.LoadDirInfo();
        }

        /// <summary>
        /// Every Refresh clears and rebuilds the whole tree, so expanded and loaded folders are
        /// lost.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            LoadDirInfo();
        }

        public void CollpasseAll()
        {
            this.treeView1.CollapseAll();
        }

        public void ExpandAll()
        {
            this.treeView1.ExpandAll();
        }

        /// <summary>
        /// Returns the prefix up to the first backslash found from index 2 on. For example, for
        /// "\\srv\share" that backslash is at index 5, giving "\\srv". A path with no such
        /// backslash throws.
        /// </summary>
        private string GetServerNameFromFullPath(string FullPath)
        {
            string Name=string.Empty;
            int len = FullPath.IndexOf("\\",2);
            if (len != -1)
            {
                Name = FullPath.Substring(0, len);
            }
            else
            {
                throw new Exception("not valid path");
            }
            return Name;
        }

        private void ShowDirStructInRemoteComputerInThisNode(TreeNode node)
        {

        }

        /// <summary>
        /// True only for a bare "\\name" that has no further backslash. "\\" on its own is length 2
        /// and gives false.
        /// </summary>
        private bool IsRemoteComputer(string input)
        {
            bool isRemoteComputer = false;
            if (input.StartsWith("\\\\"))
            {
                if(input.IndexOf("\\",2)==-1 && input.Length>2)
                {
                    isRemoteComputer=true;            
                }
            }
            return isRemoteComputer;
        }

        /// <summary>
        /// True when another backslash follows the leading pair, as in "\\srv\share", meaning the
        /// input names a folder on a server rather than the server itself.
        /// </summary>
        private bool IsRemoteDirectory(string input)
        {
            bool isRemoteDirectory = false;
            if (input.StartsWith("\\\\"))
            {
                if (input.IndexOf("\\",2) != -1 && input.Length > 2)
                {
                    isRemoteDirectory = true;
                }
            }
            return isRemoteDirectory;
        }

        private void ShwoRemoteDir(string remotePath)
        {
            // Inputs shorter than three characters are ignored. Anything else becomes a node under
            // the network root, keyed and labelled by the full path, with image 8.
            if (remotePath.Length < 3)
                return;
            string RemoteComputerName=string.Empty;
            int compNameLen = remotePath.IndexOf("\\",2);
            if (compNameLen != -1)
            {
                RemoteComputerName = remotePath.Substring(0, compNameLen);
            }

            this.treeView1.Nodes[networkNodeName].Nodes.Add(remotePath, remotePath, 8, 8);
        }
  
        /// <summary>
        /// Adds one child per logical drive, keyed and labelled by its root string such as "C:\".
        /// CD-ROM drives get image 18, removable drives image 17, and every other listed type image
        /// 2. It can be called twice on one node only if that node has no children.
        /// </summary>
        private void GetDiskInfo(TreeNode myComputer)
        {
            string[] Disks = Environment.GetLogicalDrives();
            foreach (string DiskName in Disks)
            {
                DriveInfo drive = new DriveInfo(DiskName);
                switch (drive.DriveType)
                {
                    case DriveType.CDRom:
                        myComputer.Nodes.Add(DiskName, DiskName, 18, 18);
                        break;
                    case DriveType.Fixed:
                        myComputer.Nodes.Add(DiskName, DiskName, 2, 2);
                        break;
                    case DriveType.Network:
                        myComputer.Nodes.Add(DiskName, DiskName, 2, 2);
                        break;
                    case DriveType.NoRootDirectory:
                        myComputer.Nodes.Add(DiskName, DiskName, 2, 2);
                        break;
                    case DriveType.Ram:
                        myComputer.Nodes.Add(DiskName, DiskName, 2, 2);
                        break;
                    case DriveType.Removable:
                        myComputer.Nodes.Add(DiskName, DiskName, 17, 17);
                        break;
                    case DriveType.Unknown:
                        myComputer.Nodes.Add(DiskName, DiskName, 2, 2);
                        break;
                    default:
                        break;
                }
            }        
        }
  
        private void LoadDirInfo()
        {
            // Every rebuild starts empty, so nodes loaded earlier and their children are
            // discarded.
            this.treeView1.Nodes.Clear();
            //'MyComputer'
            TreeNode MyComputerNode = new TreeNode(localNodeName,4,4);            
            MyComputerNode.Name=localNodeName;
            this.treeView1.Nodes.Add(MyComputerNode);
            
            //'Network'
            if(imageProp.X_IsSupportNetwork)
            {
                TreeNode MyNetNode = new TreeNode(networkNodeName,4,4);
                this.treeView1.Nodes.Add(MyNetNode);
                MyNetNode.Name = networkNodeName;

                //Add a node for the test network file location.
                string RootNode = TestNetworkNode;
                // Reading the share happens here, on the UI thread, while the control is being
                // built. ShowDirInfoByPath catches and traces its own failures, so a share that
                // cannot be reached only leaves the node empty.
                MyNetNode.Nodes.Add(RootNode, TestNetworkNode, 8, 8);
                
                TreeNode netTestNode = MyNetNode.Nodes[RootNode];
                ShowDirInfoByPath(netTestNode);
            }
            
            //My computer
            MyComputerNode.Nodes.Add(imageProp.MyComputer, imageProp.MyComputer, 2, 2);

            //Desktop folder
            if (imageProp.X_ShowSpecialFolder == true)
            {
                // Each special folder is keyed by its real path, so the loaders can read it, and
                // labelled with the imageProp display text. Nodes[key] returns the first node with
                // that key, so two folders that resolve to the same path share one lookup.
                string Desktop = Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
                MyComputerNode.Nodes.Add(Desktop, imageProp.Desktop, 3, 3);
                TreeNode DesktopNode = MyComputerNode.Nodes[Desktop];
                ShowDirInfoByPath(DesktopNode);

                //My document folder
                string MyDocument = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                MyComputerNode.Nodes.Add(MyDocument, imageProp.MyDocument, 6, 6);
                TreeNode MyDocumentNode = MyComputerNode.Nodes[MyDocument];
                ShowDirInfoByPath(MyDocumentNode);

                string MyHistory = Environment.GetFolderPath(System.Environment.SpecialFolder.History);
                MyComputerNode.Nodes.Add(MyHistory, imageProp.MyHistory, 7, 7);
                TreeNode MyHistoryNode = MyComputerNode.Nodes[MyHistory];
                ShowDirInfoByPath(MyHistoryNode);

                string MyApplicationData = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                MyComputerNode.Nodes.Add(MyApplicationData, imageProp.MyApplicationData, 8, 8);
                TreeNode MyApplicationDataNode = MyComputerNode.Nodes[MyApplicationData];
                ShowDirInfoByPath(MyApplicationDataNode);

                string MyPicture = Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);
                MyComputerNode.Nodes.Add(MyPicture, imageProp.MyPicture, 9, 9);
                TreeNode MyPictureNode = MyComputerNode.Nodes[MyPicture];
                ShowDirInfoByPath(MyPictureNode);
            }

            //Get disk info
            if (imageProp.X_IsShowDisk == true)
            {
                // When X_IsShowDisk is false, My Computer gets no drive children here, and the
                // first-layer loop below has nothing to visit.
                GetDiskInfo(MyComputerNode.Nodes[imageProp.MyComputer]);
            }

            //show the first layer of dir in each disk
            if (imageProp.X_IsNeedShowFirstLayerDir == true)
            {
                // Reads the top level of every drive node. ShowDirInfoByPath already swallows its
                // own exceptions, so this catch only covers what happens outside that call, such
                // as setting ImageIndex.
                foreach (TreeNode node in MyComputerNode.Nodes[imageProp.MyComputer].Nodes)
                {
                    try
                    {
                        ShowDirInfoByPath(node);
                        node.ImageIndex = 2;
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex.Message);
                    }
                }
            }
        }

        private void ShowDirInfoByPath(TreeNode parentNode)
        {
            try
            {              
                // A node that already has children counts as loaded, and any children at all stop
                // the reload.
                if (parentNode.Nodes.Count > 0)
                {
                    return;
                }

                // Shared with ShowImageObjectDirectlyBySelectedKey, which reads the path from this
                // field. Recursive calls overwrite it.
                selectItem = parentNode.Name;
                if (selectItem == imageProp.MyComputer)
                {
                    GetDiskInfo(parentNode);
                    return;
                }

                // For a file node the file is shown directly. The directory reads that follow then
                // throw on the file path, and the catch ends the call.
                if (this.IsDirectory(selectItem) == false)
                {
                    this.ShowImageObjectDirectlyBySelectedKey();
                }

                //显示文件夹中的文件
                this.ShowFilesInDir(parentNode);
                //显示子文件夹
                string[] dirs = Directory.GetDirectories(selectItem);
                this.ShowDir(dirs, parentNode);

                // With X_IsAllowRecurise set, every child, file or folder, is loaded in turn. This
                // reads the whole subtree and calls the host delegates once per folder.
                this.ShowDirsOrFilesRecurise(parentNode);
                this.progressBar1.Visible = false;
            }
            catch (Exception ex)
            {
                // Catches unreadable or missing folders as well as the rethrown delegate error.
                // The bar is hidden and nothing reaches the caller.
                this.progressBar1.Visible = false;
                Trace.WriteLine(ex.Message);
                return;
            }
        }

        /// <summary>
        /// Adds every file as a node with image 0 and its full path as Name, whether or not it is
        /// an image. Only files that load as images reach the url array and the preview lists. The
        /// two ImageLists are new on each call and are not disposed by this control.
        /// </summary>
        private void ShowFilesInDir(TreeNode parentNode)
        {
            if(this.imageProp.X_IsShowFile==false)
            {               
                return;
            }
            this.directory = new DirectoryInfo(parentNode.Name);
            this.files = directory.GetFiles();

            this.progressBar1.Visible = true;
            // Value runs from 1 to files.Length, so the bar ends full. An empty folder leaves
            // Maximum at 0.
            this.progressBar1.Maximum = files.Length;
            this.progressBar1.Minimum = 0;
            
            ImageList LargeimageList = new ImageList();
            LargeimageList.ColorDepth = ColorDepth.Depth24Bit;
            LargeimageList.ImageSize = new Size(imageProp.X_ImagePreviewWidth, imageProp.X_ImagePreviewHeight);
            
            ImageList SmallimageList = new ImageList();
            SmallimageList.ColorDepth = ColorDepth.Depth24Bit;
            SmallimageList.ImageSize = new Size(imageProp.X_ImagePreviewSmallWidth, imageProp.X_ImagePreviewSmallHeight);

            LinkedList<string> ImageList = new LinkedList<string>();
            int Current = 0;

            foreach (FileInfo fileInDir in files)
            {
                Current = Current + 1;

                TreeNode childNode = new TreeNode(fileInDir.Name);
                childNode.Name = fileInDir.FullName;
                childNode.ImageIndex = 0;
                childNode.SelectedImageIndex = 0;
                parentNode.Nodes.Add(childNode);

                //有超过限定数量的图片需要显示，给予提示。
                if (this.files.Length > this.imageProp.X_OnlyShowListMaxValue)
                {
                    if (imageProp.X_OnlyShowList == false && imageProp.X_AnsweredForPerfromance == false)
                    {
                        imageProp.X_AnsweredForPerfromance = true;
                        if (MessageBox.Show("The dir has large mount of image files ,Recommend you press 'Yes' to See the image list only.", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            this.imageProp.X_OnlyShowList = true;
                        }
                    }
                }
                AddImageFile(fileInDir.FullName, ImageList, SmallimageList, LargeimageList);
                this.progressBar1.Value = Current;
            }

            // Copies the paths in the order GetFiles returned them.
            string[] url = new string[ImageList.Count];
            int i = 0;
            foreach (string item in ImageList)
            {
                url[i] = item;
                i = i + 1;
            }
            // In deferred mode AddImageFile builds no previews, so only the paths are passed on.
            if (imageProp.X_IslaterDisplayImage)
            {
                if (ShowSelectedImageListInDir_LaterDisplay != null)
                {
                    try
                    {
                        this.ShowSelectedImageListInDir_LaterDisplay(url);
                    }
                    catch(Exception ex)
                    {
                        Trace.WriteLine(ex.Message);
                        throw new Exception("External Delegate Hander Error");
                    }
                }
            }
            else
            {
                if (ShowSelectedImageListInDir != null)
                {
                    try
                    {
                        this.ShowSelectedImageListInDir(SmallimageList, LargeimageList, url);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Same image scan as the TreeNode overload, but it adds no tree nodes and leaves
        /// selectItem unchanged. Used for paths typed into the text box.
        /// </summary>
        private void ShowFilesInDir(string path)
        {
            if (this.imageProp.X_IsShowFile == false)
            {
                return;
            }

            if (this.IsDirectory(path) == false)
            {
                // Shown when the path does not exist or names a file.
                MessageBox.Show("Invalid Directory");
                return;
            }
            this.directory = new DirectoryInfo(path);
            this.files = directory.GetFiles();

            this.progressBar1.Visible = true;
            this.progressBar1.Maximum = files.Length;
            this.progressBar1.Minimum = 0;

            ImageList LargeimageList = new ImageList();
            LargeimageList.ColorDepth = ColorDepth.Depth24Bit;
            LargeimageList.ImageSize = new Size(imageProp.X_ImagePreviewWidth, imageProp.X_ImagePreviewHeight);

            ImageList SmallimageList = new ImageList();
            SmallimageList.ColorDepth = ColorDepth.Depth24Bit;
            SmallimageList.ImageSize = new Size(imageProp.X_ImagePreviewSmallWidth, imageProp.X_ImagePreviewSmallHeight);

            LinkedList<string> ImageList = new LinkedList<string>();
            int Current = 0;

            foreach (FileInfo fileInDir in files)
            {
                Current = Current + 1;

                //有超过限定数量的图片需要显示，给予提示。
                if (this.files.Length > this.imageProp.X_OnlyShowListMaxValue)
                {
                    if (imageProp.X_OnlyShowList == false && imageProp.X_AnsweredForPerfromance == false)
                    {
                        imageProp.X_AnsweredForPerfromance = true;
                        if (MessageBox.Show("The dir has large mount of image files ,Recommend you press 'Yes' to See the image list only.", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            this.imageProp.X_OnlyShowList = true;
                        }
                    }
                }
                AddImageFile(fileInDir.FullName, ImageList, SmallimageList, LargeimageList);
                this.progressBar1.Value = Current;
            }

            //Deal with delegate
            string[] url=new string[ImageList.Count];
            int i=0;
            foreach(string item in ImageList)
            {
                url[i] = item;
                i = i + 1;
            }
            if (imageProp.X_IslaterDisplayImage)
            {
                if (ShowSelectedImageListInDir_LaterDisplay != null)
                {
                    try
                    {
                        this.ShowSelectedImageListInDir_LaterDisplay(url);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex.Message);
                        throw new Exception("External Delegate Hander Error");
                    }
                }
            }
            else
            {
                if (ShowSelectedImageListInDir != null)
                {
                    try
                    {
                        this.ShowSelectedImageListInDir(SmallimageList, LargeimageList, url);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Each call into ShowDirInfoByPath can come back here, which gives the depth-first walk of
        /// the subtree.
        /// </summary>
        private void ShowDirsOrFilesRecurise(TreeNode parentNode)
        {
            if (imageProp.X_IsAllowRecurise == true)
            {
                foreach (TreeNode item in parentNode.Nodes)
                {
                    this.ShowDirInfoByPath(item);
                }
            }
        }
        
        //show the name of subdir(s)
        private void ShowDir(string[] dirs,TreeNode parentNode)
        {
            if (imageProp.X_IsShowDir == false)
            {
                return;
            }
            foreach(string dir in dirs)
            {
                lastSeparator=dir.LastIndexOf("\\");
                TreeNode childNode=new TreeNode(dir.Substring(lastSeparator+1,dir.Length-lastSeparator-1));
                childNode.ImageIndex=1;
                childNode.SelectedImageIndex=1;
                childNode.Name=dir;
                parentNode.Nodes.Add(childNode);
            }
        }

        #region For UI update in real-time.
        /// <summary>
        /// Overwritten by each folder read, including recursive ones, so they only hold the most
        /// recent folder.
        /// </summary>
        private int lastSeparator;
        private FileInfo[] files;
        private DirectoryInfo directory;
        
        /// <summary>
        /// Must run after selectItem is set. Any exception from opening the file is swallowed, and
        /// only files that load as images are passed to the host.
        /// </summary>
        private void ShowImageObjectDirectlyBySelectedKey()
        {
            string fileName = selectItem;
            try
            {                                                                    
                Image im;
                bool bIsImage = this.IsImageFile(fileName, out im);
                if (bIsImage == true)
                {
                    ShowDestObjectDirectly(fileName);
                }               
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Sets the state that skips both the large-folder question and previews, the opposite of
        /// what treeView1_AfterSelect sets.
        /// </summary>
        private void RestoreViewStatus()
        {
            //we jump out showing the details first if there are too many files
            imageProp.X_AnsweredForPerfromance = true;

            //Set to true ,as the default display action
            imageProp.X_OnlyShowList = true;
        }
        #endregion

        #region Others
        /// <summary>
        /// A file that loads as an image joins the url list and, when the host gets previews and
        /// did not choose the list only, both preview lists.
        /// </summary>
        private void AddImageFile(string fileName, LinkedList<string> imageURL, ImageList smallImageList, ImageList largeImageList)
        {
            Image im;
            if (this.IsImageFile(fileName, out im) == false)
            {
                return;
            }
            imageURL.AddLast(fileName);
            if (imageProp.X_IslaterDisplayImage == false && imageProp.X_OnlyShowList == false)
            {
                // The file is opened a second time, because the copy IsImageFile opened was
                // disposed by its using block.
                im = Image.FromFile(fileName);
                if (imageProp.X_NeedAdjustImageSize)
                {
                    AdjustImage(ref im);
                }
                // The same Image goes into both lists, and each ImageList scales it to its own
                // ImageSize.
                smallImageList.Images.Add(im);
                largeImageList.Images.Add(im);
            }
        }

        /// <summary>
        /// Adjust the image by formula.if can't solve the image,just load the image
        /// </summary>
        /// <param name="targetImage"></param>
        private void AdjustImage(ref Image targetImage)
        {
            if (targetImage == null)
                return;

            // Letterboxes the image: it is scaled by Calc and drawn centred on a blank bitmap of
            // the preview size. For example, with a 100x80 preview and a 400x200 image, Calc gives
            // 100x50, drawn at (0,15). A 200x400 image gives 40x80, drawn at (30,0).
            Bitmap outImage = new Bitmap(this.imageProp.X_ImagePreviewWidth, this.imageProp.X_ImagePreviewHeight);
            Graphics gr = Graphics.FromImage(outImage);
            int width=0;
            int height=0;
            Calc(targetImage, out width, out height);
            Rectangle destRectangle = new Rectangle(new Point((this.imageProp.X_ImagePreviewWidth - width) / 2, (this.imageProp.X_ImagePreviewHeight - height) / 2), new Size(width,height));
            gr.DrawImage(targetImage, destRectangle);
            targetImage = outImage;
        }
      
        /// <summary>
        /// A wider-than-tall image is fitted to the preview width, and any other, square included,
        /// to the preview height, keeping the aspect ratio. Integer division truncates, so
        /// 200*100/400 gives 50 exactly while 150*100/400 gives 37.
        /// </summary>
        private void Calc(Image targetImage, out int width, out int height)
        {
            width = 0;
            height = 0;
       
            int OriginalHeight = targetImage.Height;
            int OriginalWidth = targetImage.Width;
            if (OriginalWidth > OriginalHeight)
            {
                height = (OriginalHeight * this.imageProp.X_ImagePreviewWidth) / OriginalWidth;
                width = this.imageProp.X_ImagePreviewWidth;
            }
            else
            {
                width = (OriginalWidth * this.imageProp.X_ImagePreviewHeight) / OriginalHeight;
                height = this.imageProp.X_ImagePreviewHeight;
            }        
        }

        #endregion
        
        #region Event Handler
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)//为该文件目录添加一个点击事件, 路径地址跟随文件目录地址而变化 
        {
            //note: Important properties
            //we jump out showing the details first if there are too many files
            this.imageProp.X_AnsweredForPerfromance = false ;

            //Set to false, display details
            this.imageProp.X_OnlyShowList = false;

            if (this.treeView1.SelectedNode == null)
            {
                return;
            }
            if (this.treeView1.SelectedNode.Text.Length == 0)
            {
                return;
            }

            // Children of the network root are not reloaded on selection, so the test share keeps
            // what LoadDirInfo read at startup.
            if (this.treeView1.SelectedNode.Parent != null)
            {
                if (e.Node.Parent.Text == this.networkNodeName)
                {
                    return;
                }
            }
            if (this.treeView1.SelectedNode.Name == null)
            {
                return;
            }

            // Clearing gets ShowDirInfoByPath past its already-loaded check, so the folder is
            // re-read on every selection. The local and network roots are kept because their
            // Names are not paths and LoadDirInfo builds their children.
            if (this.treeView1.SelectedNode.Nodes.Count != 0)
            {
                if (this.treeView1.SelectedNode.Text != localNodeName && this.treeView1.SelectedNode.Text != networkNodeName)
                {
                    this.treeView1.SelectedNode.Nodes.Clear();
                }
            }
            ShowDirInfoByPath(this.treeView1.SelectedNode);
        }

        /// <summary>
        /// False both for files and for paths that do not exist. DirectoryInfo throws on an empty
        /// path or one with invalid characters, so callers wrap this call in try blocks.
        /// </summary>
        private bool IsDirectory(string para)
        {
            DirectoryInfo di = new DirectoryInfo(para);
            if (di.Exists == false)
            {
                return false;
            }
            return true;
            
        }

        /// <summary>
        /// Image.FromFile throws OutOfMemoryException for files GDI+ cannot decode, and that case
        /// is turned into false. Other errors, such as access denied, propagate to the caller. The
        /// out image has already been disposed by the using block when this returns, so callers use
        /// only the result.
        /// </summary>
        private bool IsImageFile(string filename, out Image image)
        {
            image = null;
            try
            {               
                using (image = Image.FromFile(filename))
                {
                    return image == null ? false : true;
                }
            }
            catch (OutOfMemoryException)
            {
                if (image != null)
                {
                    image.Dispose();
                }
                return false;
            }
        }

        /// <summary>
        /// Path of the node ShowDirInfoByPath is currently loading.
        /// </summary>
        string selectItem;
        private void ShowDestObjectDirectly(string fileName)
        {            
            if (fileName.Length == 0)
            {
                return;
            }
            if (this.ShowSelectedImage != null)
            {
                this.ShowSelectedImage(fileName);
            }
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter ('\r') acts. Trim removes the surrounding whitespace, including line
            // breaks from the multiline box.
            if (e.KeyChar == '\r')
            {
                string userInput;
                userInput = this.txt_DirInput.Text.Trim();
                if (userInput.Length == 0)
                {
                    return;
                }
                try
                {
                    // A folder is scanned for images without touching the tree. An existing file
                    // is passed to ShowSelectedImage without checking that it is an image.
                    if (IsDirectory(userInput))
                    {
                        ShowFilesInDir(userInput);
                    }
                    else if (File.Exists(userInput))
                    {
                        ShowDestObjectDirectly(userInput);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            // Runs on every key press, so a bar left showing by a folder read is hidden.
            this.progressBar1.Visible = false;
        }

        #endregion        
    }
}
