/*
 * Reads and writes properties of a type in an assembly loaded from a file path, with the type
 * named by its full name. Each method loads the assembly again with Assembly.LoadFile, so the path
 * must be absolute. The two table methods collect property values as strings and skip any that
 * fail, while the single-property methods throw on bad arguments or a missing property. The set
 * methods record the object they wrote to in lastTarget, and GetPropertyFromAssembly reads it back
 * when useLastTarget is true, so a set must come before that read.
 */
using System;
using System.Reflection;
using System.Collections;

namespace DORLANIA.SelfReflect
{
    /// <summary>
    /// 进行程序集的反射解析, 需要包含System.Reflection.Reflection头文件
    /// </summary>
    public static class SetAndGetPropertyFromAssemblyClass
    {
        /// <summary>
        /// 最后一次通过SetPropAndGetFromAssembely对象的实例化目标对象
        /// </summary>
        private static Object lastTarget;

        /// <summary>
        /// 基本类型说明：
        /// -------------------------------------
        /// Int32  整数      
        /// Int64  长整数   
        /// Single 单精度浮点数    
        /// Double 双精度浮点数    
        /// Decimal 小数 
        /// Byte    无符号字节    
        /// sByte   有符号字节
        /// Char    字符
        /// Boolean 逻辑类型 
        ///
        /// --------------------------------------
        /// IntPtr  指针 
        /// DateTime日期
        /// String  字符串
        /// -------------------------------------
        /// 
        /// 通过此方法可以通过程序集名称和类型完整名称返回此实例化变量所具有的属性及其属性取值，主要是用于SSTOLAP和DCClient端调用SsdtDebug.MemuController程序集
        /// 中的类（InitClass）具有的属性以及属性取值，主要是隐藏数据库的用户名和密码
        /// </summary>
        /// <param name="assemblyName">调用的程序集名称</param>
        /// <param name="detailType">此程序集中的类的完整类型名称</param>
        /// <returns>返回调用程序集中的ＨａｓｈTable列表，列表中名称为属性名称，值为属性值</returns>
        public static Hashtable GetTypeSelfProperty(string assemblyName, string detailType)
        {

            #region DORLANIA ADD Block for GetTypeSelfProperty
            Hashtable hashRet = new Hashtable();

            Assembly assemblyRet = Assembly.LoadFile(assemblyName);
            Type[] tt = assemblyRet.GetTypes();

            Type typeRet;
            bool inFlag = false;
            // When detailType equals the assembly's simple name the scan is skipped; otherwise a
            // full name absent from GetTypes returns null instead of throwing.
            if (detailType != assemblyRet.GetName().Name)
            {
                foreach (Type t1 in tt)
                {
                    if (t1.FullName == detailType)//传过来的类型和取出来的类型的名称相同，表示找到
                        inFlag = true;
                }
                if (inFlag == false)//没有找到
                    return null;
                typeRet = assemblyRet.GetType(detailType);
            }
            else
            {
                typeRet = assemblyRet.GetType(detailType);
            }


            // Null is reachable only when the scan was skipped and GetType found no type of that
            // name.
            if (typeRet == null)
            {
                throw new Exception("Invalid Type");
            }

            //取得调用类的属性
            PropertyInfo[] propertyInfoArray = typeRet.GetProperties();

            Object obj;
            foreach (PropertyInfo propertyInfo in propertyInfoArray)
            {
                try
                {
                    // The Type object itself is passed as the target, so in practice only static
                    // properties read; instance properties, indexers, null values and repeated
                    // names throw and the empty catch skips them.
                    obj = typeRet.InvokeMember(propertyInfo.Name, BindingFlags.GetProperty, null, typeRet, null);//调用函数
                    hashRet.Add(propertyInfo.Name, obj.ToString());

                }
                catch (Exception ex)
                {

                }



            }



            return hashRet;
            #endregion  DORLANIA ADD Block for GetTypeSelfProperty
        }


        /// <summary>
        /// 通过类型名称和程序集名称返回所有的属性信息
        /// </summary>
        /// <param name="assemblyName">外部程序集名称</param>
        /// <param name="detailType">此程序集中的类的完整类型名称</param>
        /// <returns>返回调用程序集中的HashTable列表，Key为属性名称，其对应的Value为属性值</returns>
        public static Hashtable GetTypeAllProperty(string assemblyName, string detailType)
        {
            #region DORLANIA ADD Block for GetTypeAllProperty
            Hashtable hashRet = new Hashtable();
            Assembly retAssembly = Assembly.LoadFile(assemblyName);
            Type typeRet = null;
            try
            {
                // throwOnError and ignoreCase are both true, so a missing type throws
                // TypeLoadException and the name matches regardless of case.
                typeRet = retAssembly.GetType(detailType, true, true);
            }
            catch (Exception ex2)
            {
                throw ex2;
            }
            // Requires a public parameterless constructor; the new instance is only read and is
            // not kept.
            object objRet = Activator.CreateInstance(typeRet, null);

            PropertyInfo[] propInfoRet = typeRet.GetProperties();
            // Indexer assignment overwrites a repeated name; a property that throws, needs index
            // arguments or returns null is left out of the table.
            for (int i = 0; i < propInfoRet.Length; i++)
            {
                try
                {
                    //读取属性
                    hashRet[propInfoRet[i].Name] = propInfoRet[i].GetValue(objRet, null).ToString();
                }
                catch (Exception ex)
                {
                }
            }
            return hashRet;
            #endregion DORLANIA ADD Block for GetTypeAllProperty
        }
        /// <summary>
        /// 通过类型名称和程序集名称进行对某些属性进行设置
        /// </summary>
        /// <param name="assemblyName">外部访问的程序集名称</param>
        /// <param name="detailType">程序集中类的完整名称</param>
        /// <param name="propertyName">类进行设置的属性名称</param>
        /// <param name="propertyValue">类进行设置的属性值 要求这个属性值的类型和调用类的属性类型相同</param>
        /// <returns></returns>
        public static bool SetPropertyFromAssembly(string assemblyName, string detailType, string propertyName, object propertyValue)
        {
            #region DORLANIA ADD Block for SetPropertyFromAssembly
            if (assemblyName == null || assemblyName.Length == 0)
                throw new Exception("Invalid parameters");
            if (detailType == null || detailType.Length == 0)
                throw new Exception("Invalid parameters");
            try
            {
                Assembly retAssembly = Assembly.LoadFile(assemblyName);
                Type retType = retAssembly.GetType(detailType, true, true);
                // Non-public and static properties are found too; if nothing matches, propertyInfo
                // is null and SetValue below throws NullReferenceException, which is rethrown.
                PropertyInfo propertyInfo = retType.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);//取得属性
                object instOfType = Activator.CreateInstance(retType);//该属性的实例化 
                // lastTarget is replaced before SetValue, so it refers to the new instance even if
                // the assignment then fails.
                lastTarget = instOfType;
                // SetValue does not convert types, so propertyValue must already match the
                // property's type or an ArgumentException is thrown.
                propertyInfo.SetValue(instOfType, propertyValue, null);//设置属性


                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            #endregion DORLANIA ADD Block for SetPropertyFromAssembly
        }


        /// <summary>
        /// 通过对象，程序集，类型名称和属性名称获取属性值
        /// </summary>
        /// <param name="assemblyName">调用的程序集名称</param>
        /// <param name="detailType">调用的类型完整名称</param>
        /// <param name="propertyName">调用的属性名称</param>
        /// <param name="useLastTarget">是否使用上一次访问的对象</param>
        /// <returns>属性对象</returns>
        public static Object GetPropertyFromAssembly(string assemblyName, string detailType, string propertyName, bool useLastTarget)
        {
            #region DORLANIA ADD Block for GetPropertyFromAssembly
            Object retObj = null;
            if (assemblyName == null || assemblyName.Length == 0)
                throw new Exception("Invalid parameters");
            if (detailType == null || detailType.Length == 0)
                throw new Exception("Invalid parameters");

            try
            {

                Assembly retAssembly = Assembly.LoadFile(assemblyName);
                Type retType = retAssembly.GetType(detailType, true, true);
                PropertyInfo propertyRead = retType.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);//取得属性
                Object objRet;
                // With useLastTarget the object from the last set call is read; before any set it
                // is null, which works only for a static property.
                if (useLastTarget)
                    objRet = lastTarget;
                else
                    objRet = Activator.CreateInstance(retType);//该属性的实例化 
                retObj = propertyRead.GetValue(objRet, null);//读取属性值

                // A null property value is raised as an exception rather than returned, so a
                // normal return is never null.
                if (retObj == null)
                    throw new Exception("Null Result");

                return retObj;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            #endregion DORLANIA ADD Block for GetPropertyFromAssembly
        }
        /// <summary>
        /// 对特定目标对象的特定属性进行赋值
        /// </summary>
        /// <param name="assemblyName">全目录的程序集名称</param>
        /// <param name="detailType">类的完整路径名</param>
        /// <param name="propertyName">属性名称</param>
        /// <param name="propertyValue">要设置的属性值，要求属性值类型必须和调用类所有的属性的类型一致</param>
        /// <param name="SpecfiedTarget">指定的目标对象，要求和对象中的Detail Type一致（或者其父类，子类对象</param>
        /// <returns>目标属性是否设置</returns>
        public static bool SetPropertyFromAssemblyUseExternalTarget(string assemblyName, string detailType, string propertyName, object propertyValue, object SpecfiedTarget)
        {
            #region DORLANIA ADD Block for SetPropertyFromAssemblyUseExternalTarget
            if (assemblyName == null || assemblyName.Length == 0)
                throw new Exception("Invalid parameters");
            if (detailType == null || detailType.Length == 0)
                throw new Exception("Invalid parameters");
            if (SpecfiedTarget == null)
                throw new Exception("Invalid parameters");
            try
            {
                Assembly retAssembly = Assembly.LoadFile(assemblyName);
                Type retType = retAssembly.GetType(detailType, true, true);
                PropertyInfo propertyInfo = retType.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);//取得属性
                // The caller's object becomes lastTarget, so a later GetPropertyFromAssembly with
                // useLastTarget true reads from it; it must be an instance the property belongs
                // to.
                lastTarget = SpecfiedTarget;
                propertyInfo.SetValue(SpecfiedTarget, propertyValue, null);//设置制定的属性，使用指定的DETAIL目标对象
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            #endregion DORLANIA ADD Block for SetPropertyFromAssemblyUseExternalTarget
        }
        /// <summary>
        /// 获取特定Target对象的属性信息
        /// </summary>
        /// <param name="assemblyName">assembly full path</param>
        /// <param name="detailType">class full name</param>
        /// <param name="propertyName">property name</param>
        /// <param name="SpecfiedTarget">指定读取属性值的对象</param>
        /// <returns>Returned object</returns>
        public static object GetPropertyFromAssemblyUseExternalTarget(string assemblyName, string detailType, string propertyName, object SpecfiedTarget)
        {
            #region DORLANIA ADD Block for GetPropertyFromAssemblyUseExternalTarget
            Object retObj = null;
            if (assemblyName == null || assemblyName.Length == 0)
                throw new Exception("Invalid parameters");
            if (detailType == null || detailType.Length == 0)
                throw new Exception("Invalid parameters");
            if (SpecfiedTarget == null)
                throw new Exception("Invalid parameters");
            try
            {
                Assembly retAssembly = Assembly.LoadFile(assemblyName);
                Type retType = retAssembly.GetType(detailType, true, true);
                PropertyInfo propertyInfo = retType.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);//取得属性
                // Reads from the given object without touching lastTarget; as in the other getter,
                // a null value throws.
                retObj = propertyInfo.GetValue(SpecfiedTarget, null);//获取指定的ＧＥＴ属性，使用指定的ＤＥＴＡＩＬ目标对象
                if (retObj == null)
                    throw new Exception("Null Result");

                return retObj;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            #endregion DORLANIA ADD Block for GetPropertyFromAssemblyUseExternalTarget
        }




    }
}
