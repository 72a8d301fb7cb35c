/*
 * Holds option flags and sizes for a directory list control in plain backing fields, and each
 * property wrapper only reads or writes its field. The Browsable, Category, DisplayName and
 * ReadOnly attributes shape how a property grid shows an instance; properties marked
 * Browsable(false) can still be set from code but are hidden there. The internal string properties
 * return fixed folder display names and cannot be set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DigitalTextBox
{
    public class DirListControlProperty
    {
        #region PrivateField

        /// <summary>
        /// Defaults to true; its wrapper carries no attributes, so a property grid lists it under
        /// its own name outside the View Action and Performance Action groups.
        /// </summary>
        private bool _isSearchDirsInRemoteServer = true;

        private bool _isSupportNetwork = true;
        private bool _isLaterDisplayImage = true;
        /// <summary>
        /// The small preview defaults to 16 wide by 24 high and the large one to 96 by 59; no
        /// setter checks the range, so zero or negative sizes are stored as given.
        /// </summary>
        private int _imagePreviewSmallWidth = 16;
        private int _imagePreviewSmallHeight = 24;
        private int _imagePreviewWidth = 96;
        private bool _needAdjustImageSize = true;
        private int _imagePreviewHeight = 59;
        /// <summary>
        /// Starts false while _isSupportNetwork starts true; the two flags are separate fields and
        /// nothing in this class keeps them in step.
        /// </summary>
        private bool _isSupportSearchNetwork = false;
        private bool _isUseThumbNailImage = false;
        private bool _answeredForPerfromance = false;
        private bool _onlyShowList = false;

        /// <summary>
        /// Defaults to 100000; like the other ints it is stored without a bounds check.
        /// </summary>
        private int _onlyShowListMaxValue = 100000;

        /// <summary>
        /// The four show flags all default to true, so disks, directories, files and special
        /// folders are all on unless code turns them off.
        /// </summary>
        private bool _isShowDisk = true;
        private bool _isShowDir = true;
        private bool _isShowFile = true;
        private bool _showSpecialFolder = true;

        /// <summary>
        /// Both default to false and are hidden from the property grid, so only code can turn them
        /// on.
        /// </summary>
        private bool _isNeedShowFirstLayerDir = false;
        private bool _isAllowRecurise = false;

        #endregion PrivateField

        #region Property

        public bool X_IsSearchDirsInRemoteServer
        {
            get { return _isSearchDirsInRemoteServer; }
            set { _isSearchDirsInRemoteServer = value; }
        }

        /// <summary>
        /// Shares the display name Is Supprot Network with X_IsSupportNetwork below; since that one
        /// is Browsable(false), a grid shows only this property under that label.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [DisplayName("Is Supprot Network")]
        [Category("View Action")]
        public bool X_IsSupportSearchNetwork
        {
            get { return _isSupportSearchNetwork; }
            set { _isSupportSearchNetwork = value; }

        }

        [Browsable(false)]
        [Category("View Action")]
        [DisplayName("Is Supprot Network")]
        [ReadOnly(false)]
        public bool X_IsSupportNetwork
        {
            get { return _isSupportNetwork; }
            set { _isSupportNetwork = value; }
        }

        /// <summary>
        /// No Browsable attribute, so it stays visible in a property grid under View Action.
        /// </summary>
        [ReadOnly(false)]
        [DisplayName("Is Later Display")]
        [Category("View Action")]
        public bool X_IslaterDisplayImage
        {
            get { return _isLaterDisplayImage; }
            set { _isLaterDisplayImage = value; }
        }

        [ReadOnly(false)]
        [DisplayName("Is Use ThumbNail")]
        [Category("View Action")]
        public bool X_IsUseThumbNailImage
        {
            get { return _isUseThumbNailImage; }
            set { _isUseThumbNailImage = value; }
        }

        /// <summary>
        /// No attributes, so a grid shows this and the small height under their own names rather
        /// than in View Action.
        /// </summary>
        public int X_ImagePreviewSmallWidth
        {
            get { return _imagePreviewSmallWidth; }
            set { _imagePreviewSmallWidth = value; }
        }

        public int X_ImagePreviewSmallHeight
        {
            get { return _imagePreviewSmallHeight; }
            set { _imagePreviewSmallHeight = value; }
        }

        [ReadOnly(false)]
        [DisplayName("Preview Image Width")]
        [Category("View Action")]
        public int X_ImagePreviewWidth
        {
            get { return _imagePreviewWidth; }
            set { _imagePreviewWidth = value; }
        }

        [Browsable(false)]
        [DisplayName("Is Need Adjust Preview Image")]
        [ReadOnly(false)]
        [Category("View Action")]
        public bool X_NeedAdjustImageSize
        {
            get { return _needAdjustImageSize; }
            set { _needAdjustImageSize = value; }
        }

        [Category("View Action")]
        [DisplayName("Preview Image Height")]
        [ReadOnly(false)]
        public int X_ImagePreviewHeight
        {
            get { return _imagePreviewHeight; }
            set { _imagePreviewHeight = value; }
        }

        [ReadOnly(false)]
        [Browsable(false)]
        [Category("Performance Action")]
        [DisplayName("Is Answer When Large Dir")]
        public bool X_AnsweredForPerfromance
        {
            get { return _answeredForPerfromance; }
            set { _answeredForPerfromance = value;
            }
        }

        /// <summary>
        /// Internal, unlike its neighbours, so a property grid, which lists public properties, does
        /// not show it whatever its attributes say; code in this assembly can still set it.
        /// </summary>
        [Category("Performace Action")]
        [DisplayName("Only Show List")]
        [Browsable(false)]
        [ReadOnly(true)]
        internal bool X_OnlyShowList
        {
            get { return _onlyShowList; }
            set { _onlyShowList = value; }
        }

        [DisplayName("Max Value Need Warning")]
        [Category("Performance Action")]
        [Browsable(false)]
        [ReadOnly(false)]
        public int X_OnlyShowListMaxValue
        {
            get { return _onlyShowListMaxValue; }
            set { _onlyShowListMaxValue = value;

            }
        }

        [ReadOnly(false)]
        [Browsable(false)]
        [Category("Performance Action")]
        [DisplayName("Is Need Prepared the First Layer of Dir")]
        public bool X_IsNeedShowFirstLayerDir
        {
            get { return _isNeedShowFirstLayerDir; }
            set { _isNeedShowFirstLayerDir = value; }
        }

        [Category("Performance Action")]
        [Browsable(false)]
        [ReadOnly(false)]
        [DisplayName("Is Show Disk")]
        public bool X_IsShowDisk
        {
            get { return _isShowDisk; }
            set { _isShowDisk = value; }
        }

        [Category("Performance Action")]
        [DisplayName("Is Recurise")]
        [Browsable(false)]
        [ReadOnly(false)]
        public bool X_IsAllowRecurise 
        {
            get { return _isAllowRecurise; }
            set { _isAllowRecurise = value; }
        }

        [Category("Performance Action")]
        [Browsable(false)]
        [ReadOnly(false)]
        [DisplayName("Is Show Dirs")]
        public bool X_IsShowDir
        {
            get { return _isShowDir; }
            set { _isShowDir = value; }
        }

        [ReadOnly(false)]
        [Browsable(false)]
        [DisplayName("Is Show File")]
        [Category("Performance Action")]
        public bool X_IsShowFile
        {
            get { return _isShowFile; }
            set { _isShowFile = value; }
        }

        [Browsable(false)]
        [Category("Performance Action")]
        [ReadOnly(false)]
        [DisplayName("Is Show Special Folder")]
        public bool X_ShowSpecialFolder
        {
            get { return _showSpecialFolder; }
            set { _showSpecialFolder = value; }
        }

        /// <summary>
        /// Each of these getters returns the same English literal on every call.
        /// </summary>
        internal string MyComputer
        {
            get { return "My Computer";}
        }

        internal string Desktop
        {
            get { return "Desktop";}
        }

        internal string MyDocument
        {
            get { return "My Documents";}
        }

        internal string MyHistory
        {
            get { return "History";}
        }

        internal string MyApplicationData
        {
            get { return "Application Data";}
        }

        internal string MyPicture
        {
            get { return "My Picture";}
        }
        internal string MyRecenet
        {
            get { return "Recent Files";}
        }

        /// <summary>
        /// Returns the same text as MyApplicationData.
        /// </summary>
        internal string MyApplicationData3
        {
            get { return "Application Data"; }
        }

        #endregion Property

    }
}
