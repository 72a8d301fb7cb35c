/*
 * Finds .NET assemblies by file path, opens a form from one as an MDI child, and lists the managed
 * modules a running process has loaded. GetAssembliesForProcess and GetLoadedModuleInfoFromProcess
 * both walk a process's modules, skip the main module by base address, and keep only files that
 * IsAssembly accepts. The first returns sorted paths and the second returns ModuleInfo records.
 * The form and process methods rethrow failures, while IsAssembly and GetTypeByTypeName report
 * failure as false or null.
 */
using System;  
using System.Reflection;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;


namespace DORLANIA.SelfReflect
{
    public static class Common
    {

     
        public static void CallMdiClildFormFromModule(string moduleFileWithABSPath, string moduleName, Form mForm, string mdiChildFormName)
        {
            // 定义一个Assembly对象，由模块文件获得Assembly。
            try
            {
                // A missing module file ends the call quietly, with no form shown and no
                // exception.
                if (!File.Exists(moduleFileWithABSPath)) return;
                
                Assembly asm = Assembly.LoadFile(moduleFileWithABSPath);

                //遍历所有的子窗体，查看指定的子窗体是否存在，如果存在，直接退出 
                Form[] frms = mForm.MdiChildren;
                // Names are compared case-sensitively; a match brings the open child forward
                // instead of creating a second instance.
                foreach (Form frm in frms)    
                    if(frm.Name==mdiChildFormName)
                    {frm.Activate();return;}
 

                // 全名： 顶层命名空间.窗体窗体名称  
                string adjustedtypename = moduleName + "." + mdiChildFormName;

                // 找不到类型时抛出异常。
                bool evenifnotpublic = true;    
                    
                // 忽略名称大小写。
                bool ignoringcase = true;       

                // Example: moduleName "Sales" and mdiChildFormName "OrderForm" give
                // "Sales.OrderForm", which also matches "sales.orderform"; because throwOnError is
                // true, an unknown name throws instead of returning null.
                Type t = asm.GetType(adjustedtypename, evenifnotpublic, ignoringcase);
                // 创建窗体实例
                Form instanceOfMyType = (Form)t.InvokeMember(
                    null,
                    BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.CreateInstance,
                    null,
                    null,
                    null);

                // WinForms rejects an MdiParent that is not an MDI container, so mForm must have
                // IsMdiContainer set.
                instanceOfMyType.MdiParent = mForm;
                instanceOfMyType.Show();
                
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// GetAssemblyName reads the file's metadata, and any exception it throws, such as for a
        /// native DLL or a missing file, becomes false.
        /// </summary>
        public static bool IsAssembly(string moduleFileName)
        {
            try
            {
                AssemblyName.GetAssemblyName(moduleFileName);
                return true;
            }
            catch
            {
                return false;
            }
        }

        

        
        public static string[] GetAssembliesForProcess(int processId)
        {
            // 返回值是string[]，记录dll的全路径信息
            ArrayList list = new ArrayList();
            try
            {
                Process processForLooking = Process.GetProcessById(processId);
                foreach (ProcessModule item in processForLooking.Modules)
                {
                    // Modules whose base address equals the main module's are skipped, which
                    // leaves out the executable itself.
                    if (item.BaseAddress != processForLooking.MainModule.BaseAddress)
                    {
                        // 用来判断传入的filename是否是有效的Assembly，可以判断非CLR的文件
                        if (IsAssembly(item.FileName))
                        {
                            list.Add(item.FileName);
                        }
                    }
                }
                list.Sort();

                // The elements are already in the culture-aware string order set by Sort above.
                return (string[])list.ToArray(typeof(string));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Each record holds a module's path, name and base address.
        /// </summary>
        public static List<ModuleInfo> GetLoadedModuleInfoFromProcess(int processId)
        {//mifInfo用于返回模块的文件路径、基地址和名称
            List<ModuleInfo> mifInfoList = new List<ModuleInfo>();
           
            try
            {
                Process processForLooking = Process.GetProcessById(processId);
                foreach (ProcessModule item in processForLooking.Modules)
                {
                    if (item.BaseAddress != processForLooking.MainModule.BaseAddress)
                    {
                        //用来判断传入的filename是否是有效的Assembly，可以判断非CLR的文件
                        if (IsAssembly(item.FileName))
                        {
                            // Unlike GetAssembliesForProcess, this list is not sorted.
                            mifInfoList.Add(new ModuleInfo(item.FileName, item.BaseAddress.ToInt64().ToString(),item.ModuleName));
                        }
                    }
                }

                return mifInfoList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns null when the file is not an assembly, when no type has that exact,
        /// case-sensitive full name, or when loading throws.
        /// </summary>
        public static Type GetTypeByTypeName(string asmFile, string typeName)
        {
            Type rt = null;
            try
            {
                if (IsAssembly(asmFile))
                {
                    Assembly asm = Assembly.LoadFile(asmFile);
                    rt = asm.GetType(typeName);
                }
                return rt;
            }
            catch
            {
                return null;
            }
        }

    }

    /// <summary>
    /// BaseAddress is stored as a decimal string, so an address of 0x10000000 reads "268435456".
    /// </summary>
    public class ModuleInfo
    {
        private string moduleFileName;
        private string moduleName;
        private string baseAddress;

        public string ModuleFileName
        {
            get { return moduleFileName; }
            set { moduleFileName = value; }
        }

        public string ModuleName
        {
            get { return moduleName; }
            set { moduleName = value; }
        }

        public string BaseAddress
        {
            get { return baseAddress; }
            set { baseAddress = value; }
        }

        /// <summary>
        /// The parameter order is path, address, name, which differs from the property order.
        /// </summary>
        public ModuleInfo(string filename, string baseAdd, string name)
        {
            moduleFileName = filename;
            baseAddress = baseAdd;
            moduleName = name;
        }
    }

}
