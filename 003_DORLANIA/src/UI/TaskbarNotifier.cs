/*
 * Shows a borderless, top-most popup shaped by a background bitmap. The popup rises from the
 * bottom-right corner of the primary screen's working area, waits, and sinks out of sight.
 * SetBackgroundBitmap comes first, because it fixes the form's size and Show turns Height into the
 * pixel step of each 10 ms tick. One Timer drives the state machine in OnTimer: Hidden, Appearing,
 * Visible, Disappearing, then Hidden again, switching the interval between the animation tick and
 * the stay time. The mouse handlers set hover flags that OnPaint reads to underline, color and
 * frame the clickable areas.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DORLANIA.UI
{
	/// <summary>
	/// 任务栏提示窗：从工作区右下角升起，停留，再沉下
	/// </summary>
	public class TaskbarNotifier : Form
	{
		private enum TaskbarStates
		{
			Hidden,
			Appearing,
			Visible,
			Disappearing
		}

		/// <summary>
		/// Tick length in milliseconds while rising or sinking; Show divides the requested
		/// durations by it to get pixels per tick.
		/// </summary>
		private const int TimerStep = 10;

		private Bitmap backgroundBitmap;
		private Bitmap closeBitmap;
		private Point closeLocation;
		private string titleText = string.Empty;
		private string contentText = string.Empty;
		private TaskbarStates taskbarState = TaskbarStates.Hidden;
		private Timer timer = new Timer();
		private int showStep;
		private int hideStep;
		private int timeToStay;
		private bool mouseOver;
		private bool mouseOverClose;
		private bool mouseOverTitle;
		private bool mouseOverContent;

		public Rectangle TitleRectangle { get; set; }
		public Rectangle ContentRectangle { get; set; }
		public bool CloseClickable { get; set; }
		public bool TitleClickable { get; set; }
		public bool ContentClickable { get; set; }
		public bool EnableSelectionRectangle { get; set; }
		public bool KeepVisibleOnMousOver { get; set; }
		public bool ReShowOnMouseOver { get; set; }

		public TaskbarNotifier()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.Manual;
			ShowInTaskbar = false;
			TopMost = true;
			DoubleBuffered = true;
			timer.Tick += new EventHandler(OnTimer);
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		/// <summary>
		/// 背景图决定窗体的大小和外观，keyColor 的像素透明
		/// </summary>
		public void SetBackgroundBitmap(Image image, Color keyColor)
		{
			backgroundBitmap = new Bitmap(image);
			Size = backgroundBitmap.Size;
			GraphicsPath path = new GraphicsPath();
			// Builds the window region from runs of non-key pixels, one rectangle one pixel high
			// per run. x goes one past the last column, where opaque is false, so a run that
			// touches the right edge still gets closed. For example, a row reading key, A, A, key
			// gives start 1 and, at x 3, the rectangle (1, y, 2, 1).
			for (int y = 0; y < backgroundBitmap.Height; y++)
			{
				int start = -1;
				for (int x = 0; x <= backgroundBitmap.Width; x++)
				{
					// Because ToArgb values are compared, a pixel with the key's RGB but a
					// different alpha counts as opaque.
					bool opaque = x < backgroundBitmap.Width && backgroundBitmap.GetPixel(x, y).ToArgb() != keyColor.ToArgb();
					if (opaque && start < 0)
					{
						start = x;
					}
					else if (!opaque && start >= 0)
					{
						path.AddRectangle(new Rectangle(start, y, x - start, 1));
						start = -1;
					}
				}
			}
			Region = new Region(path);
		}

		/// <summary>
		/// close按钮画在 location，keyColor 的像素透明
		/// </summary>
		public void SetCloseBitmap(Image image, Color keyColor, Point location)
		{
			closeBitmap = new Bitmap(image);
			closeBitmap.MakeTransparent(keyColor);
			closeLocation = location;
		}

		private Rectangle CloseRectangle
		{
			// Empty when no close bitmap is set, so the hit tests in OnMouseMove and OnMouseUp
			// never match it.
			get { return closeBitmap == null ? Rectangle.Empty : new Rectangle(closeLocation, closeBitmap.Size); }
		}

		/// <summary>
		/// 用 timeToShow 毫秒升起，停留 timeToStay 毫秒，用 timeToHide 毫秒沉下
		/// </summary>
		public void Show(string title, string content, int timeToShow, int timeToStay, int timeToHide)
		{
			titleText = title;
			contentText = content;
			// Clamped to at least 1 because it becomes the Timer interval, which must be positive.
			this.timeToStay = Math.Max(timeToStay, 1);
			// Example: Height 160 and timeToShow 500 give 160*10/500 = 3 pixels per tick. Integer
			// division gives 0 for slow rises (160*10/2000), hence the floor of 1; the inner Max
			// keeps a zero duration from dividing by zero.
			showStep = Math.Max(1, Height * TimerStep / Math.Max(timeToShow, 1));
			hideStep = Math.Max(1, Height * TimerStep / Math.Max(timeToHide, 1));
			Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
			// Only a hidden popup is placed with its top on the working area's bottom edge and
			// shown. A call while it is rising, staying or sinking keeps its position and restarts
			// the rise from there with the new text and steps.
			if (taskbarState == TaskbarStates.Hidden)
			{
				SetBounds(workingArea.Right - Width, workingArea.Bottom, Width, Height);
				base.Show();
			}
			taskbarState = TaskbarStates.Appearing;
			timer.Interval = TimerStep;
			timer.Start();
			Invalidate();
		}

		private void OnTimer(object sender, EventArgs e)
		{
			Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
			switch (taskbarState)
			{
				case TaskbarStates.Appearing:
					// The last step snaps Top to exactly Height above the bottom instead of
					// overshooting, and the interval becomes timeToStay so the next tick ends the
					// stay. When Show runs while Visible, this branch snaps at once and the stay
					// starts over.
					if (Top - showStep > workingArea.Bottom - Height)
					{
						Top -= showStep;
						break;
					}
					Top = workingArea.Bottom - Height;
					taskbarState = TaskbarStates.Visible;
					timer.Interval = timeToStay;
					break;
				case TaskbarStates.Visible:
					// While the pointer is inside, the popup stays Visible and is checked again
					// after another timeToStay ms.
					if (KeepVisibleOnMousOver && mouseOver)
					{
						break;
					}
					taskbarState = TaskbarStates.Disappearing;
					timer.Interval = TimerStep;
					break;
				case TaskbarStates.Disappearing:
					if (Top + hideStep < workingArea.Bottom)
					{
						Top += hideStep;
						break;
					}
					HideNotifier();
					break;
			}
		}

		private void HideNotifier()
		{
			timer.Stop();
			taskbarState = TaskbarStates.Hidden;
			Hide();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			mouseOver = true;
			// The timer is already at TimerStep while sinking, so the popup climbs back from its
			// current height at showStep per tick.
			if (ReShowOnMouseOver && taskbarState == TaskbarStates.Disappearing)
			{
				taskbarState = TaskbarStates.Appearing;
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			// Clears every hover flag so the next paint drops underlines and the focus frame.
			mouseOver = mouseOverClose = mouseOverTitle = mouseOverContent = false;
			Cursor = Cursors.Default;
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// An area counts as hovered only when its Clickable flag is set; the flags drive the
			// hand cursor and OnPaint, so each move repaints.
			mouseOverClose = CloseClickable && CloseRectangle.Contains(e.Location);
			mouseOverTitle = TitleClickable && TitleRectangle.Contains(e.Location);
			mouseOverContent = ContentClickable && ContentRectangle.Contains(e.Location);
			Cursor = (mouseOverClose || mouseOverTitle || mouseOverContent) ? Cursors.Hand : Cursors.Default;
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// Only the close area reacts to a release here, and it hides at once without sinking.
			if (CloseClickable && CloseRectangle.Contains(e.Location))
			{
				HideNotifier();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			if (backgroundBitmap != null)
			{
				g.DrawImage(backgroundBitmap, 0, 0, backgroundBitmap.Width, backgroundBitmap.Height);
			}
			if (closeBitmap != null)
			{
				g.DrawImage(closeBitmap, CloseRectangle);
			}
			// Text is centered both ways in its rectangle and cut at a word with an ellipsis when
			// it does not fit.
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;
			format.Trimming = StringTrimming.EllipsisWord;
			// Fonts are derived from the form's Font on each paint and disposed after drawing;
			// hovered content is also drawn blue.
			using (Font titleFont = new Font(Font, mouseOverTitle ? FontStyle.Bold | FontStyle.Underline : FontStyle.Bold))
			using (Font contentFont = new Font(Font, mouseOverContent ? FontStyle.Underline : FontStyle.Regular))
			{
				g.DrawString(titleText, titleFont, Brushes.Black, TitleRectangle, format);
				g.DrawString(contentText, contentFont, mouseOverContent ? Brushes.Blue : Brushes.Black, ContentRectangle, format);
			}
			if (EnableSelectionRectangle)
			{
				// Draws at most one frame, with priority close, then title, then content, where
				// areas overlap.
				Rectangle selected = mouseOverClose ? CloseRectangle : mouseOverTitle ? TitleRectangle : mouseOverContent ? ContentRectangle : Rectangle.Empty;
				if (selected != Rectangle.Empty)
				{
					ControlPaint.DrawFocusRectangle(g, selected);
				}
			}
		}
	}
}
