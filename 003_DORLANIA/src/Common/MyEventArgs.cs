/*
 * Event arguments that carry one string, one object and one int through plain get/set properties,
 * so one event type can pass any of these; nothing checks or links the three values.
 */
using System;

namespace DORLANIA.Common
{
	/// <summary>
	/// Summary description for MyEventArgs.
	/// </summary>
	public class MyEventArgs:EventArgs
	{
		private string _myText;
		private object _myObject;
		private int _myInt;

		public string MyText
		{ 			
			set
			{
				_myText=value;
			}
			get
			{
				return _myText;
			}
		}

		public object MyObject
		{ 			
			set
			{
				_myObject=value;
			}
			get
			{
				return _myObject;
			}
		}

		public int MyIntValue
        { 			
			set
			{
				_myInt=value;
			}
			get
			{
				return _myInt;
			}
		}

	}
}
