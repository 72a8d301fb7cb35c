/*
 * Hosts a WPF application that owns a table of services keyed by type, seeded with a configuration
 * service in the constructor and saved back when the application exits. Callers register instances
 * through AddService and read them through GetService or the typed ConfigurationService accessor.
 * Derived applications supply their names through virtual properties, which the constructor reads
 * while building the configuration key. Resource dictionaries are added to or blanked out of the
 * application's merged dictionaries.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Threading;
using System.Reflection;

using DALVORIX.Configuration;

namespace DALVORIX
{
    public class DalvorixWPFApplication : System.Windows.Application
    {
        public DalvorixWPFApplication()
        {			
            // These virtual calls run before any derived constructor body, so overrides here and
            // in CompanyName or ShortApplicationName must not rely on fields a derived constructor
            // sets.
            ProcessGeneralCommandLineCommands();
            UIThreadDispatcher.InitializeInstance();

            //------------------------------------------
            // the service table
            //------------------------------------------
            _serviceTable = new Hashtable();

            //------------------------------------------
            // we will need a configuration service always
            // companyname\appname\config
            //------------------------------------------
            
            IConfigurationService cs = new ConfigurationService (CompanyName + "\\" + ShortApplicationName);
            // With the default empty ShortApplicationName the key is the company name followed by
            // a lone backslash.
            AddService(typeof(IConfigurationService), cs);
        }

           protected virtual void ProcessGeneralCommandLineCommands()
        {
            string[] cmdLineArgs = System.Environment.GetCommandLineArgs();

            // Starts at 1 because index 0 is the executable path; the scan stops at the first
            // /Diagnostics or -Diagnostics, matched ordinally ignoring case.
            for(int i = 1; i < cmdLineArgs.Length; i++)
            {
                if(String.Compare(cmdLineArgs[i], "/Diagnostics", StringComparison.OrdinalIgnoreCase) == 0)
                    break; 
                if(String.Compare(cmdLineArgs[i], "-Diagnostics", StringComparison.OrdinalIgnoreCase) == 0)
                    return; 
            }
        }

        public void AddService(Type serviceType, object serviceInstance)
        {
            if(null == serviceType)
                throw new ArgumentNullException("serviceType");

            if(serviceInstance == null)
                throw new ArgumentNullException("serviceInstance");

            // Hashtable.Add throws ArgumentException for a type already registered, so each
            // service type can be added only once, including IConfigurationService.
            _serviceTable.Add(serviceType, serviceInstance);
        }

        public object GetService(Type serviceType)
        {
            if(null == serviceType)
                throw new ArgumentNullException("serviceType");

            // An unregistered type yields null instead of an exception.
            return _serviceTable[serviceType];
        }

        //------------------------------------------
        // public accessors for the _serviceTable
        //      a nice strong type accessor for 
        //      predefined services
        //------------------------------------------
        public IConfigurationService ConfigurationService
        {
            // Never null after construction, since the constructor always registers a
            // configuration service and the table has no removal.
            get {return (IConfigurationService)GetService(typeof(IConfigurationService));}
        }

        /// <summary>
        /// Process all messages currently in the message queue.
        /// </summary>
        protected virtual void DoEvents()
        {
            DispatcherFrame frame = new DispatcherFrame();
            // Operations queued at a higher priority than Loaded run first; ExitFrame then clears
            // Continue and ends the nested loop started by PushFrame.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new DispatcherOperationCallback(ExitFrame), frame);
            Dispatcher.PushFrame(frame);
        }

        private object ExitFrame(object frame)
        {
            ((DispatcherFrame)frame).Continue = false;
            return null;
        }

        public virtual string RegistryPath
        {
            get 
            { 
                    return null; 
            }	
        }

        public virtual string LongApplicationName
        {    
            get 
            { 
                return String.Empty; 
            }	
        }	
        	
        public virtual string ShortApplicationName
        {    
            get 
            { 
                return String.Empty; 
            }
        }	

        public virtual string CompanyName
        {    
            get 
            { 
                return "TALTAVIO";
            }
        }	

        public static Version Version
        {
            get
            {
                var assembly = Assembly.GetEntryAssembly();

                var attribute = (System.Reflection.AssemblyFileVersionAttribute) assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyFileVersionAttribute), false)[0];

                return new Version(attribute.Version);
            }
        }

        protected override void OnExit(System.Windows.ExitEventArgs e)
        {
            // Saved before base.OnExit raises the Exit event.
            ConfigurationService.Save();
            base.OnExit(e);
        }

        private void EnsureMergedDictionaries()
        {
            if (Resources == null)
            {
                this.Resources = new ResourceDictionary();
            }

            // Guarantees at least one merged dictionary, so the collection is never empty after
            // the first add or remove.
            if (Resources.MergedDictionaries.Count == 0)
            {
                // Add an empty resource dictionary
                Resources.MergedDictionaries.Add(new ResourceDictionary());
            }
        }

        public void AddResourceDictionary(ResourceDictionary dictionary)
        {
            EnsureMergedDictionaries();
            Resources.MergedDictionaries.Add(dictionary);
        }

        public void RemoveResourceDictionary(ResourceDictionary dictionary)
        {
            EnsureMergedDictionaries();
            int index = Resources.MergedDictionaries.IndexOf(dictionary);
            // The slot is kept rather than removed, so the count and the positions of later
            // dictionaries stay the same; a dictionary not in the list leaves everything
            // unchanged.
            if (index >= 0)
            {
                //replace the removed dictionary with an empty one to avoid resource resolution issues
                Resources.MergedDictionaries[index] = new ResourceDictionary();
            }
        }
    
        //------------------------------------------
        // The private service table
        //------------------------------------------
        private Hashtable _serviceTable;

    }

}
