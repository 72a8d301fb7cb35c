/*
 * Shows a popup notification with the given background and close-button images, title and text at
 * fixed pixel positions. Nothing is shown if either image file is missing.
 */
using System.Drawing;
using System.Windows.Forms;
using System.IO;
namespace DORLANIA.UI
{
	public class DoTaskBar
	{
		/// <summary>
		/// 关于我们
		/// </summary>
		/// <param name="bg">背景</param>
		/// <param name="closebmp">close按钮</param>
		/// <param name="title">标题</param>
		/// <param name="content">内容</param>
		public static void aboutUs(string bg,string closebmp,string title,string content)
		{
			// The notifier is built before the file check, so a missing image still constructs it
			// and then returns without showing it.
			TaskbarNotifier obj=new TaskbarNotifier();
			
			//无文件  返回
			if(!File.Exists(bg)|| !File.Exists(closebmp))
			{
				// The message names only the background, but it also appears when the close-button
				// image is missing.
				MessageBox.Show("no background found \n now return ");
				return;
			}
			//背景
			obj.SetBackgroundBitmap(new Bitmap(bg),Color.FromArgb(255,0,255));
			//close按钮
			obj.SetCloseBitmap(new Bitmap(closebmp),Color.FromArgb(255,0,255),new Point(280,57));
			//标题位置
			obj.TitleRectangle=new Rectangle(150,57,125,28);
			//内容位置
			obj.ContentRectangle=new Rectangle(75,92,215,55);
			//局开close按钮
			obj.CloseClickable=true;
			obj.TitleClickable=true;
			obj.ContentClickable=true;
			obj.EnableSelectionRectangle=true;
			obj.KeepVisibleOnMousOver=true;
			obj.ReShowOnMouseOver=true;
			
			obj.Show(title,content,500,9000,2000);
		}	
		 
	}	
}
