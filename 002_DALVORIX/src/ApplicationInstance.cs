using System;
using System.Security.Principal;
using System.Threading;


namespace DALVORIX
{
	public class ApplicationInstance
	{
		protected Mutex mutex;
		public ApplicationInstance(string mutexName)
		{
			string userDomain = System.Environment.GetEnvironmentVariable("USERDOMAIN");
			string userName = System.Environment.GetEnvironmentVariable("USERNAME");

			// Adding the domain and user names ties the mutex to one account, so copies run by
			// other users are not counted.
			mutexName += userDomain + userName;

			//
			// The mutex name is limited to 260 characters
			// UI_APP_INSTANCE MUTEX NAME IS FIXED CHARS 16
			// DOMAIN NAME MAX_LENGTH IS 15, USER NAME 
			// USER NAME MAX LEGNTH IS 210
			//
			//If the mutex name has managed to get too large, truncate it.
			//
			if(mutexName.Length > 260)
						mutexName = mutexName.Substring(0, 260);


			mutex = new Mutex(false,mutexName);
			
		}

		/// <summary>
		/// A successful wait leaves this thread owning the mutex.
		/// </summary>
		public bool IsAlreadyRunning()
		{
			// Trying to acquire the mutex for 10 ms
			return !(mutex.WaitOne(10,true)); 
		}
	}
}
