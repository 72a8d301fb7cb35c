/*
 * Lays out an items control's entries as equal-sized tiles in rows or columns, and acts as its own
 * scroll provider. It creates containers only for the items inside the scrolled viewport. Each
 * measure computes tiles per line, line count and spacing, stores extent and viewport, and
 * notifies the ScrollOwner. It then turns the viewport into a first and last item index and
 * generates containers for that range in item order. Arrange maps each child back to its item
 * index, then to a row and column, and shifts the tile by the scroll offsets. Scrolling clamps an
 * offset and invalidates measure, so every scroll reruns that pass.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace DALVORIX.ImageViewer.Misc
{
    public class VirtualizingTilePanel : VirtualizingPanel, IScrollInfo
    {
        // For use in the IScrollInfo implementation
        private double extentHeight = 0;
        private double extentWidth = 0;
        /// <summary>
        /// The viewport is the availableSize of the last measure that had items, and the extent is
        /// the tile area that measure returned. Together they bound the scroll offsets.
        /// </summary>
        private double viewportHeight = 0;
        private double viewportWidth = 0;
        /// <summary>
        /// Scroll offsets in pixels, kept between 0 and extent minus viewport by the setters.
        /// Arrange subtracts them from every tile position.
        /// </summary>
        private double horizontalOffset = 0;
        private double verticalOffset = 0;

        // The size in pixels of each child item. These are
        // dependency properties, so they can be set in XAML.
        public static readonly DependencyProperty ItemWidthProperty =
            DependencyProperty.Register(
                "ItemWidth",
                typeof(double),
                typeof(VirtualizingTilePanel),
                new FrameworkPropertyMetadata((double)100,
                    FrameworkPropertyMetadataOptions.AffectsMeasure));


        public static readonly DependencyProperty ItemHeightProperty =
            DependencyProperty.Register(
                "ItemHeight",
                typeof(double),
                typeof(VirtualizingTilePanel),
                new FrameworkPropertyMetadata((double)100,
                    FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Horizontal fills rows left to right and wraps downward. Vertical fills columns top to
        /// bottom and wraps rightward.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty =
           DependencyProperty.Register(
               "Orientation",
               typeof(Orientation),
               typeof(VirtualizingTilePanel),
               new FrameworkPropertyMetadata(Orientation.Horizontal,
                   FrameworkPropertyMetadataOptions.AffectsMeasure));

        #region Privates
        protected int DataItemCount
        {
            get
            {
                // Reads the owning ItemsControl's Items count on every access, so it counts items
                // that have no container yet. The panel must be used as an items host.
                return ItemsControl.GetItemsOwner( this ).Items.Count;
            }
        }

        /// <summary>
        /// Number of rows (Horizontal) or columns (Vertical) from the last count pass.
        /// </summary>
        protected int CachedRowColumnCount { get; set; }

        /// <summary>
        /// Tiles per row or column. The range, arrange and MakeVisible code all divide by it, and
        /// the count pass keeps it at least 1 whenever measure reaches it with items.
        /// </summary>
        protected int CachedTileCountPerRowColumn { get; set; }

        /// <summary>
        /// Inclusive item-index range to realize, or -1 in both when the viewport misses the tile
        /// area.
        /// </summary>
        protected int CachedFirstVisibleDataItem { get; set; }

        protected int CachedLastVisibleDataItem { get; set; }

        /// <summary>
        /// Gap placed before each tile and after the last one, used on both axes. It is only
        /// recomputed when the wrapping axis is bounded, so an unbounded axis reuses the previous
        /// value, which starts at 0.
        /// </summary>
        protected double CachedSpacing { get; set; }

        /// <summary>
        /// Returns the extent and caches tiles per line and the line count. With width 530 and
        /// ItemWidth 100 there are 5 tiles per row and spacing is (530 - 500) / 6 = 5. For 23 items
        /// that gives 4 full rows plus 3 extra, so 5 rows and a height of 500 plus 6 spacings, 530,
        /// which is then raised to the available height if that is larger.
        /// </summary>
        protected Size InternalCalcRowColumnCount( Size sizeGiven )
        {
            int nDataItemCount = DataItemCount;
            Size sizeRowColumnCount = Size.Empty;

            switch ( Orientation )
            {
                case Orientation.Vertical:
                    {
                        int nTileCountPerRowColumn;
                        double vert_gap = 0;

                        // With an unbounded height every item goes into a single column, and
                        // CachedSpacing keeps its earlier value.
                        if ( double.IsInfinity( sizeGiven.Height ) )
                        {
                            nTileCountPerRowColumn = nDataItemCount;
                        }
                        else
                        {
                            nTileCountPerRowColumn =
                                (int)( sizeGiven.Height / ItemHeight );
                            // When the height is smaller than one tile, the count is forced to 1
                            // and the spacing turns negative: a height of 60 with ItemHeight 100
                            // gives (60 - 100) / 2 = -20.
                            if ( nTileCountPerRowColumn == 0 )
                                nTileCountPerRowColumn = 1;

                            this.CachedSpacing =
                                ( sizeGiven.Height - nTileCountPerRowColumn * ItemHeight ) /
                                ( 1 + nTileCountPerRowColumn );
                        }
                        // Placement puts one spacing before each column and after the last.
                        vert_gap = this.CachedSpacing;

                        // Example: a height of 330 with ItemHeight 100 gives 3 tiles per column
                        // and spacing 7.5. Ten items then make 3 full columns plus 1, so 4 columns
                        // and a width of 4 * ItemWidth + 5 * 7.5.
                        int nExtraTilesCount = nDataItemCount % nTileCountPerRowColumn;
                        int nRowColumnCount = nDataItemCount / nTileCountPerRowColumn;
                        if ( nExtraTilesCount > 0 )
                            ++nRowColumnCount;

                        // cache info for future use
                        CachedTileCountPerRowColumn = nTileCountPerRowColumn;
                        CachedRowColumnCount = nRowColumnCount;

                        sizeRowColumnCount =
                            new Size( nRowColumnCount * ItemWidth + vert_gap * ( nRowColumnCount + 1 ),
                                      sizeGiven.Height );
                        // A bounded width raises the extent to at least the available width, so a
                        // few columns never give an extent narrower than the panel.
                        if ( !double.IsInfinity( sizeGiven.Width ) )
                            sizeRowColumnCount = new Size( Math.Max( sizeRowColumnCount.Width, sizeGiven.Width ),
                                                           sizeRowColumnCount.Height );
                        break;
                    }

                case Orientation.Horizontal:
                default:
                    {
                        int nTileCountPerRowColumn;
                        double horz_gap = 0;

                        // With an unbounded width every item goes into one row, and CachedSpacing
                        // keeps its earlier value.
                        if ( double.IsInfinity( sizeGiven.Width ) )
                        {
                            nTileCountPerRowColumn = nDataItemCount;
                        }
                        else
                        {
                            nTileCountPerRowColumn =
                                (int)( sizeGiven.Width / ItemWidth );
                            if ( nTileCountPerRowColumn == 0 )
                                nTileCountPerRowColumn = 1;

                            this.CachedSpacing =
                                ( sizeGiven.Width - nTileCountPerRowColumn * ItemWidth ) /
                                ( 1 + nTileCountPerRowColumn );
                        }
                        horz_gap = this.CachedSpacing;

                        int nExtraTilesCount = nDataItemCount % nTileCountPerRowColumn;
                        int nRowColumnCount = nDataItemCount / nTileCountPerRowColumn;
                        if ( nExtraTilesCount > 0 )
                            ++nRowColumnCount;

                        // cache info for future use
                        CachedTileCountPerRowColumn = nTileCountPerRowColumn;
                        CachedRowColumnCount = nRowColumnCount;

                        sizeRowColumnCount =
                            new Size( sizeGiven.Width,
                                      nRowColumnCount * ItemHeight + horz_gap * ( nRowColumnCount + 1 ) );
                        if ( !double.IsInfinity( sizeGiven.Height ) )
                            sizeRowColumnCount = new Size( sizeRowColumnCount.Width,
                                                           Math.Max( sizeRowColumnCount.Height, sizeGiven.Height ) );
                        break;
                    }


            }

            return sizeRowColumnCount;
        }


        /// <summary>
        /// Converts the scrolled viewport into the inclusive range of item indexes to realize. It
        /// divides pixel positions by the tile pitch, which is the tile size plus CachedSpacing.
        /// </summary>
        protected void InternalCalcItemRangeFromVisibleArea( Size sizeGiven )
        {
            Rect sizeClient = new Rect( new Point( 0, 0 ), sizeGiven );
            Rect visibleArea = new Rect( HorizontalOffset, VerticalOffset,
                                         ViewportWidth, ViewportHeight );

            // Intersecting with the extent rectangle trims the viewport to the tile area. An empty
            // result means nothing is visible, and both indexes become -1.
            visibleArea.Intersect( sizeClient);
            if ( visibleArea.IsEmpty )
            {
                CachedFirstVisibleDataItem = -1;
                CachedLastVisibleDataItem = -1;
                return;
            }

            int nFirstVisibleLine, nFirstVisibleInLine,
                nLastVisibleLine, nLastVisibleInLine;

            nFirstVisibleInLine = (int)( visibleArea.TopLeft.X/(ItemWidth+CachedSpacing) );
            nFirstVisibleLine = (int)( visibleArea.TopLeft.Y/(ItemHeight+CachedSpacing) );
            // Horizontal numbers items along X within a row. Vertical numbers them along Y within
            // a column, so there the X-derived value picks the column and is multiplied by the
            // tiles per column.
            if(Orientation==Orientation.Horizontal)
                CachedFirstVisibleDataItem = CachedTileCountPerRowColumn * nFirstVisibleLine + nFirstVisibleInLine;
            else
                CachedFirstVisibleDataItem = CachedTileCountPerRowColumn * nFirstVisibleInLine + nFirstVisibleLine;
            // Clamping keeps the index inside the item list even when the viewport reaches past
            // the last tile.
            CachedFirstVisibleDataItem = Math.Max(0,Math.Min(CachedFirstVisibleDataItem,DataItemCount-1));

            nLastVisibleInLine = (int)(visibleArea.BottomRight.X/(ItemWidth+CachedSpacing));
            nLastVisibleLine = (int)( visibleArea.BottomRight.Y/(ItemHeight+CachedSpacing) );
            if ( Orientation == Orientation.Horizontal )
                CachedLastVisibleDataItem = CachedTileCountPerRowColumn * nLastVisibleLine + nLastVisibleInLine;
            else
                CachedLastVisibleDataItem = CachedTileCountPerRowColumn * nLastVisibleInLine + nLastVisibleLine;
            CachedLastVisibleDataItem = Math.Max( 0, Math.Min( CachedLastVisibleDataItem, DataItemCount - 1 ) );
        }

        
        /// <summary>
        /// Tile rectangle for a grid cell, without scroll offsets. Each axis places one spacing
        /// before every tile, so x = col * ItemWidth + (col + 1) * CachedSpacing; column 2 with
        /// width 100 and spacing 5 gives 215.
        /// </summary>
        Rect InternalCalcItemRect( int row, int col )
        {
            Point location = new Point( col * ItemWidth, row * ItemHeight );
        
            location.Offset( CachedSpacing + CachedSpacing * (col), 
                             CachedSpacing + CachedSpacing * (row) );

            return new Rect( location.X,
                             location.Y,
                             ItemWidth,
                             ItemHeight);
        }
        #endregion

        #region Properties
        public double ItemWidth
        {
            set { SetValue( ItemWidthProperty, value ); }
            get
            {
                return (double)GetValue( ItemWidthProperty );
            }
        }

        public double ItemHeight
        {
            set { SetValue( ItemHeightProperty, value ); }
            get
            {
                return (double)GetValue( ItemHeightProperty );
            }
        }

        public Orientation Orientation
        {
            set { SetValue( OrientationProperty, value ); }
            get
            {
                return (Orientation)(GetValue( OrientationProperty ));
            }
        }
        #endregion

        #region Action Handlers
        protected override Size MeasureOverride( Size availableSize )
        {
            Size sizeRowColumnCount = Size.Empty;
            UIElementCollection children = this.InternalChildren;

            // With no items the tile pass is skipped. This also avoids a zero tile count, and the
            // division by it, when the wrapping axis is unbounded.
            if ( DataItemCount == 0 )
            {
                sizeRowColumnCount = base.MeasureOverride( availableSize );
            }
            else
            {

                // Because the number of visible rows/columns depends on the total
                // number of rows/columns, determine the latter frist
                sizeRowColumnCount = InternalCalcRowColumnCount( availableSize );

                //cache info for future use
                viewportWidth = availableSize.Width;
                viewportHeight = availableSize.Height;
                extentWidth = sizeRowColumnCount.Width;
                extentHeight = sizeRowColumnCount.Height;
                // The owning ScrollViewer reads extent, viewport and offsets back through this
                // class, so it is told to refresh its scroll bars once they change.
                if ( this.ScrollOwner != null )
                {
                    this.ScrollOwner.InvalidateScrollInfo();
                }

                // The extent, not availableSize, serves as the client area, so the viewport is
                // intersected with the whole tile area.
                InternalCalcItemRangeFromVisibleArea( sizeRowColumnCount );

                // Generate all the children between the first and last visible.
                if ( -1 != CachedFirstVisibleDataItem &&
                     -1 != CachedLastVisibleDataItem )
                {
                    IItemContainerGenerator generator = this.ItemContainerGenerator;


                    // Position the generator at the first visible item
                    GeneratorPosition startPos =
                        generator.GeneratorPositionFromIndex( CachedFirstVisibleDataItem );
                    // Offset 0 means the first visible item already has a container at child
                    // Index. Otherwise Index is the nearest realized child before it, so new
                    // containers belong one slot later. itemIndex tracks each container's slot in
                    // the children list, which keeps children in item order.
                    int itemIndex = ( startPos.Offset == 0 ) ? startPos.Index : startPos.Index + 1;

                    bool newlyRealized;
                    // Passing true lets generation start on an item that is already realized.
                    // Disposing the reservation ends the generation batch.
                    using ( IDisposable reservation = generator.StartAt( startPos,
                                                                         GeneratorDirection.Forward, true ) )
                    {
                        for ( int dataItemIndex = CachedFirstVisibleDataItem;
                              dataItemIndex <= CachedLastVisibleDataItem;
                              ++dataItemIndex, ++itemIndex )
                        {
                            // Get the next child and see if it's newly realized
                            UIElement child = generator.GenerateNext( out newlyRealized ) as UIElement;
                            // Only new containers are inserted and prepared. Containers already
                            // realized stay in place, and itemIndex just steps past them.
                            if ( newlyRealized )
                            {
                                // New child came into view, add it
                                if ( itemIndex >= children.Count )
                                {
                                    base.AddInternalChild( child );
                                }
                                else
                                {
                                    base.InsertInternalChild( itemIndex, child );
                                }
                                // Realize the container
                                generator.PrepareItemContainer( child );
                            }
                            else
                            {
                                // Existing child
                                UIElement existingChild = children[itemIndex] as UIElement;
                            }
                        }
                    }
                }


                // Force the items to measure themselves
                foreach ( UIElement child in children )
                {
                    // Every realized child is measured at exactly the tile size. Placement uses
                    // only the tile grid, not desired sizes.
                    child.Measure( new Size( this.ItemWidth, this.ItemHeight ) );
                }
            }

            // Returns the extent, which the count pass has already stretched to at least the
            // available size on each bounded axis.
            return sizeRowColumnCount;
        }

        protected override Size ArrangeOverride( Size finalSize )
        {
            UIElementCollection children = this.InternalChildren;

            if ( children.Count > 0 )
            {
                int row, col;
                IItemContainerGenerator generator = this.ItemContainerGenerator;
                GeneratorPosition childGeneratorPos = new GeneratorPosition();
                // Position child into correct row/col
                for ( int i = 0; i < children.Count; ++i )
                {
                    childGeneratorPos.Index = i;
                    childGeneratorPos.Offset = 0;
                    // Once items are virtualized, child order no longer equals item order, so each
                    // child's item index is taken from the generator using position (i, 0).
                    int nDataItem = generator.IndexFromGeneratorPosition( childGeneratorPos );
                    if ( Orientation == Orientation.Horizontal )
                    {
                        // Arrange
                        row = nDataItem / CachedTileCountPerRowColumn;
                        // Example, Horizontal with 5 per row: item 12 is row 2, column 2. With
                        // spacing 5 its tile starts at (215, 215), and at vertical offset 210 it
                        // is arranged at (215, 5).
                        col = nDataItem % CachedTileCountPerRowColumn;
                    }
                    else
                    {
                        col = nDataItem / CachedTileCountPerRowColumn;
                        row = nDataItem % CachedTileCountPerRowColumn;
                    }

                    Rect childRect = InternalCalcItemRect( row, col );
                    // Scrolling works by moving the tiles against the offsets; the panel itself
                    // stays in place.
                    childRect.Offset( -HorizontalOffset, -VerticalOffset );

                    UIElement child = children[i];
                    child.Arrange( childRect );
                }

            }
            return base.ArrangeOverride( finalSize );
        }

        protected override void OnItemsChanged( object sender, ItemsChangedEventArgs args )
        {
            switch ( args.Action )
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                    {
                        // Removes the children whose containers the generator dropped, starting at
                        // the reported child position, so child slots stay aligned with generator
                        // positions. The next measure generates whatever is visible again.
                        RemoveInternalChildRange( args.Position.Index, args.ItemUICount );
                        break;
                    }
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    {
                        // After a reset the scroll position returns to the origin. The setters
                        // clamp against the previous extent and invalidate measure, which rebuilds
                        // the visible range.
                        SetHorizontalOffset( 0 );
                        SetVerticalOffset( 0 );
                        break;
                    }
            }

            base.OnItemsChanged( sender, args );
        }

        #region IScrollInfo Interface Implement

        /// <summary>
        /// Set by the owning ScrollViewer, which also assigns ScrollOwner.
        /// </summary>
        public bool CanHorizontallyScroll { get; set; }



        public bool CanVerticallyScroll { get; set; }



        public double ExtentHeight
        {
            get { return extentHeight; }
        }



        public double ExtentWidth
        {
            get { return extentWidth; }
        }



        public double ViewportHeight
        {
            get { return viewportHeight; }
        }



        public double ViewportWidth
        {
            get { return viewportWidth; }
        }



        public double HorizontalOffset
        {
            get { return horizontalOffset; }
        }



        public double VerticalOffset
        {
            get { return verticalOffset; }
        }

        public void SetHorizontalOffset( double offset )
        {
            // Clamps to the range 0 to extent minus viewport. With extent width 530 and viewport
            // 300 the maximum is 230, so 400 becomes 230 and -10 becomes 0. A viewport wider than
            // the extent pins the offset at 0.
            double max_offset = Math.Max( 0, extentWidth - viewportWidth );
            offset = Math.Max( 0,
                               Math.Min( offset, max_offset ) );
            horizontalOffset = offset;
            // A new offset changes which items are visible, so measure reruns to realize them and
            // is followed by arrange.
            InvalidateMeasure();
        }



        public void SetVerticalOffset( double offset )
        {
            // Same clamp on the vertical axis, using extent height minus viewport height.
            double max_offset = Math.Max( 0, extentHeight - viewportHeight );
            offset = Math.Max( 0,
                               Math.Min( offset, max_offset ) );
            verticalOffset = offset;
            InvalidateMeasure();
        }



        public ScrollViewer ScrollOwner { get; set; }



        /// <summary>
        /// Searches only the realized children. If the visual is not one of them, the offsets stay
        /// unchanged, and the requested rectangle is returned unchanged in every case.
        /// </summary>
        public Rect MakeVisible( Visual visual, Rect rectangle )
        {
            UIElementCollection items = this.InternalChildren;
            for ( int i = 0; i < items.Count; i++ )
            {
                if ( (object)visual == items[i] )
                {
                    // Get the position of the child, regardless of virtualization
                    GeneratorPosition gp = new GeneratorPosition( i, 0 );
                    int nDataItemIndex = this.ItemContainerGenerator.IndexFromGeneratorPosition( gp );

                    // Get the Items collection
                    ItemsControl itemsControl = ItemsControl.GetItemsOwner( this );
                    int count = itemsControl.Items.Count;

                    // These names fit Horizontal. In Vertical the quotient is the column and the
                    // remainder the row, which is why that branch passes (col, row) to
                    // InternalCalcItemRect.
                    int col = nDataItemIndex % this.CachedTileCountPerRowColumn;
                    int row = nDataItemIndex / this.CachedTileCountPerRowColumn;
                    Rect visibleArea = new Rect( horizontalOffset, verticalOffset,
                                                 viewportWidth, viewportHeight );
                    if ( Orientation == Orientation.Horizontal )
                    {
                        //Get target info
                        Rect itemRect = InternalCalcItemRect( row, col );
                        //make sure target visibale
                        if ( visibleArea.Contains( itemRect ) )
                            break;

                        //if not adjust Vertical offset
                        double itemMiddleY = itemRect.Top + itemRect.Height / 2;
                        // Scrolls along the wrapping axis only, aligning the item with the nearer
                        // viewport edge. Example: a viewport from 210 to 510 and an item from 530
                        // to 630 (center 580) give distances 370 and 70. The offset becomes 630 -
                        // 300 = 330, so the item's bottom meets the viewport bottom.
                        if ( Math.Abs( itemMiddleY - visibleArea.Top ) >
                            Math.Abs( itemMiddleY - visibleArea.Bottom ) )
                        {
                            //go down
                            SetVerticalOffset( itemRect.Bottom - viewportHeight );
                        }
                        else
                        {
                            //go up
                            SetVerticalOffset( itemRect.Top );
                        }
                    }
                    else
                    {
                        //Get target info
                        Rect itemRect = InternalCalcItemRect( col, row );
                        //make sure target visibale
                        if ( visibleArea.Contains( itemRect ) )
                            break;

                        //if not adjust Horizontal offset
                        double itemMiddleX = itemRect.Left + itemRect.Width / 2;
                        // Same choice along X: a center closer to the right edge aligns the item's
                        // right edge, otherwise its left edge.
                        if ( Math.Abs( itemMiddleX - visibleArea.Left ) >
                            Math.Abs( itemMiddleX - visibleArea.Right ) )
                        {
                            //go right
                            SetHorizontalOffset( itemRect.Right - viewportWidth );
                        }
                        else
                        {
                            //go left
                            SetHorizontalOffset( itemRect.Left );
                        }
                    }
                    break;
                }
            }
            return rectangle;
        }



        public void LineUp()
        {
            // Line steps move a quarter of a tile, which is 25 pixels for ItemHeight 100. The
            // setter's clamp stops them at either end.
            SetVerticalOffset( VerticalOffset - ItemHeight / 4 );
        }



        public void LineDown()
        {
            SetVerticalOffset( VerticalOffset + ItemHeight / 4 );
        }



        public void LineLeft()
        {
            SetHorizontalOffset( HorizontalOffset - ItemWidth / 4 );
        }



        public void LineRight()
        {
            SetHorizontalOffset( HorizontalOffset + ItemWidth / 4 );
        }



        public void MouseWheelUp()
        {
            // Wheel steps move half a tile, which is 50 pixels for ItemHeight 100.
            SetVerticalOffset( VerticalOffset - ItemHeight / 2 );
        }



        public void MouseWheelDown()
        {
            SetVerticalOffset( VerticalOffset + ItemHeight / 2 );
        }



        public void MouseWheelLeft()
        {
            SetHorizontalOffset( HorizontalOffset - ItemWidth / 2 );
        }



        public void MouseWheelRight()
        {
            SetHorizontalOffset( HorizontalOffset + ItemWidth / 2 );
        }



        public void PageUp()
        {
            // Page steps move by one full viewport, clamped like every other offset change.
            SetVerticalOffset( VerticalOffset - viewportHeight );
        }



        public void PageDown()
        {
            SetVerticalOffset( VerticalOffset + viewportHeight );
        }



        public void PageLeft()
        {
            SetHorizontalOffset( HorizontalOffset - viewportWidth );
        }



        public void PageRight()
        {
            SetHorizontalOffset( HorizontalOffset + viewportWidth );
        }

        #endregion
        #endregion

    }
}
