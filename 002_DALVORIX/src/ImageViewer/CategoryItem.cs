/*
 * Base for a tree node whose child categories, direct contents, all contents and keyword search
 * result are built lazily by subclass overrides and cached until Path or the keyword changes. Each
 * cache is claimed with Interlocked.CompareExchange: the first caller to see null swaps in a
 * shared empty placeholder, runs the override, stores its result and raises PropertyChanged so
 * bindings read it again. Reading CategoryChildren also starts a thread-pool pass that builds
 * every child's own children one level ahead.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Runtime.Remoting.Messaging;

namespace DALVORIX.ImageViewer
{
    public abstract class CategoryItem : ContentItem
    {
        /// <summary>
        /// Shared empty placeholders, one per element type, are stored into a cache while its build
        /// runs and are returned to readers in the meantime. Every instance shares them, so they
        /// are meant to stay empty.
        /// </summary>
        private static ObservableCollection<ContentItem> dummyContents = new ObservableCollection<ContentItem>(); 
        private static ObservableCollection<CategoryItem> dummyCategories = new ObservableCollection<CategoryItem>();

        protected ObservableCollection<CategoryItem> categoryChildren; 
        protected ObservableCollection<ContentItem> contentChildren; 
        protected ObservableCollection<ContentItem> allContents; 

        protected delegate void BuildAllContentsDelegate();
        protected delegate void InitCategoryChildrenDelegate();

        private string path;
        public string Path
        {
            get
            {
                return path;
            }
            set
            {
                // Changing the path drops all four caches so each is rebuilt for the new location
                // on its next read; assigning the same path keeps them.
                if (path != value)
                {
                    path = value;
                    categoryChildren = null;
                    contentChildren = null;
                    allContents = null;
                    searchResult = null;
                }
            }
        }

        public abstract ObservableCollection<CategoryItem> BuildCategoryChildrenOverride();

        public ObservableCollection<CategoryItem> CategoryChildren
        {
            get
            {
                BuildCategoryChildren();
                // Count is zero both for an empty result and for the placeholder seen while
                // another thread is building, so in either case no background pass starts. Each
                // read that finds children starts a new pass, but children already built are
                // skipped by their own CompareExchange.
                if (categoryChildren.Count > 0)
                {
                    InitCategoryChildrenDelegate worker = new InitCategoryChildrenDelegate(InitCategoryChildren_Async);
                    worker.BeginInvoke(InitCategoryChildren_AsyncCompleted, null);
                }
                return categoryChildren;
            }
        }

        public abstract ObservableCollection<ContentItem> BuildContentChildrenOverride();

        public ObservableCollection<ContentItem> ContentChildren
        {
            get
            {
                if (contentChildren == null)
                {
                    BuildContentChildren();
                }
                return contentChildren;
            }
        }

        public abstract ObservableCollection<ContentItem> BuildAllContentsOverride();

        public ObservableCollection<ContentItem> AllContents
        {
            get
            {
                if (allContents == null)
                {
                    BuildAllContents();
                }
                return allContents;
            }
        }

        private string searchKeyword;
        public string SearchKeyword
        {
            get
            {
                return searchKeyword;
            }
            set
            {
                if (searchKeyword != value)
                {
                    searchKeyword = value;
                    searchResult = null;
                    // Announcing SearchResult makes a binding read it again, which triggers a
                    // rebuild for the new keyword.
                    RaisePropertyChanged("SearchResult");
                }
            }
        }

        private ObservableCollection<ContentItem> searchResult;
        public ObservableCollection<ContentItem> SearchResult
        {
            get
            {
                // A null or empty keyword means no filter, so the default result is returned,
                // which is AllContents unless overridden.
                if (string.IsNullOrEmpty(searchKeyword))
                {
                    return DefaultSearchResult;
                }
                else
                {
                    if (searchResult == null)
                    {
                        BuildSearchResult();
                    }
                    return searchResult;
                }
            }
        }

        public virtual ObservableCollection<ContentItem> DefaultSearchResult
        {
            get
            {
                return AllContents;
            }
        }

        public void BuildCategoryChildren()
        {
            // Example: two threads read CategoryChildren at once. One swaps null for the
            // placeholder and builds; the other sees non-null, skips, and gets the empty
            // placeholder until the first stores the real list and raises the change.
            if (Interlocked.CompareExchange(ref categoryChildren, dummyCategories, null) == null)
            {
                categoryChildren = BuildCategoryChildrenOverride();
                RaisePropertyChanged("CategoryChildren");
            }
        }

        public void BuildContentChildren()
        {
            if (Interlocked.CompareExchange(ref contentChildren, dummyContents, null) == null)
            {
                contentChildren = BuildContentChildrenOverride();
                RaisePropertyChanged("ContentChildren");
            }
        }

        public void BuildAllContents()
        {
            if (Interlocked.CompareExchange(ref allContents, dummyContents, null) == null)
            {
                allContents = BuildAllContentsOverride();
                RaisePropertyChanged("AllContents");
            }
        }

        public void BuildSearchResult()
        {
            if (Interlocked.CompareExchange(ref searchResult, dummyContents, null) == null)
            {
                searchResult = BuildSearchResultOverride();
                RaisePropertyChanged("SearchResult");
            }
        }

        /// <summary>
        /// Without an override, every search yields the shared empty collection.
        /// </summary>
        public virtual ObservableCollection<ContentItem> BuildSearchResultOverride()
        {
            return dummyContents;
        }

        protected void InitCategoryChildren_Async()
        {
            // An exception from a child's build is dropped here, which ends the pass early for the
            // remaining children.
            try
            {
                if (categoryChildren != null)
                {
                    foreach (var childCategory in categoryChildren)
                    {
                        childCategory.BuildCategoryChildren();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void InitCategoryChildren_AsyncCompleted(IAsyncResult ar)
        {
            // BeginInvoke's result is an AsyncResult carrying the delegate that was started;
            // calling EndInvoke on it completes the call.
            AsyncResult result = (AsyncResult)ar;
            InitCategoryChildrenDelegate del = (InitCategoryChildrenDelegate)result.AsyncDelegate;
            del.EndInvoke(ar);
        }

        protected void BuildAllContents_Async()
        {
            try
            {
                if (categoryChildren != null)
                {
                    foreach (var childCategory in categoryChildren)
                    {
                        childCategory.BuildAllContents();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void BuildAllContents_AsyncCompleted(IAsyncResult ar)
        {
            AsyncResult result = (AsyncResult)ar;
            BuildAllContentsDelegate del = (BuildAllContentsDelegate)result.AsyncDelegate;
            del.EndInvoke(ar);
        }
    }
}
