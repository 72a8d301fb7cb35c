/*
 * Lists the fields, methods, properties, constructors or events of a type named by string inside
 * an assembly loaded from a file path. Each method loads the assembly, resolves the type by name
 * and asks reflection for one kind of member. The first five use a fixed set of binding flags, and
 * the last five use flags supplied by the caller.
 */
using System;
using System.Reflection;

namespace DORLANIA.SelfReflect
{
    public static class AssemblyMemberInfoClass
    {

        public static object[] getTypeField(string assemblyName, string detailType)
        {
            // Assembly.LoadFile needs an absolute path, and a relative path or a missing file
            // throws; none of these methods catches that.
            Assembly assembly = Assembly.LoadFile(assemblyName);
            // The two true arguments make the lookup throw TypeLoadException when the type is
            // absent and ignore letter case, so a.b.myclass finds A.B.MyClass. The name must
            // include its namespace.
            Type clsType = assembly.GetType(detailType,true,true);
            // The flags cover public and non-public, static and instance members, and without
            // DeclaredOnly, members inherited from base types can also appear. The FieldInfo array
            // is returned as object[] through array covariance, so storing any other type in it
            // throws ArrayTypeMismatchException.
            return clsType.GetFields(BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public static object[] getTypeMethod(string assemblyName, string detailType)
        {
            Assembly assembly = Assembly.LoadFile(assemblyName);
            Type clsType = assembly.GetType(detailType, true, true);
            return clsType.GetMethods(BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public static object[] getTypeProperty(string assemblyName, string detailType)
        {
            Assembly assembly = Assembly.LoadFile(assemblyName);
            Type clsType = assembly.GetType(detailType, true, true);
            return clsType.GetProperties(BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public static object[] getTypeConstructor(string assemblyName, string detailType)
        {
            Assembly assembly = Assembly.LoadFile(assemblyName);
            Type clsType = assembly.GetType(detailType, true, true);
            return clsType.GetConstructors(BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public static object[] getTypeEvent(string assemblyName, string detailType)
        {
            Assembly assembly = Assembly.LoadFile(assemblyName);
            Type clsType = assembly.GetType(detailType, true, true);
            return clsType.GetEvents(BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Passes the caller's flags straight through; flags with neither Instance nor Static, or
        /// with neither Public nor NonPublic, give an empty array.
        /// </summary>
        public static object[] getTypeField(string assemblyName, string detailType,BindingFlags flag)
        {
            Assembly assembly = Assembly.LoadFile(assemblyName);
            Type clsType = assembly.GetType(detailType, true, true);
            return clsType.GetFields(flag);
        }

        public static object[] getTypeMethod(string assemblyName, string detailType, BindingFlags flag)
        {
            Assembly assembly = Assembly.LoadFile(assemblyName);
            Type clsType = assembly.GetType(detailType, true, true);
            return clsType.GetMethods(flag);
        }

        public static object[] getTypeProperty(string assemblyName, string detailType, BindingFlags flag)
        {
            Assembly assembly = Assembly.LoadFile(assemblyName);
            Type clsType = assembly.GetType(detailType, true, true);
            return clsType.GetProperties(flag);
        }

        public static object[] getTypeConstructor(string assemblyName, string detailType, BindingFlags flag)
        {
            Assembly assembly = Assembly.LoadFile(assemblyName);
            Type clsType = assembly.GetType(detailType, true, true);
            return clsType.GetConstructors(flag);
        }

        public static object[] getTypeEvent(string assemblyName, string detailType, BindingFlags flag)
        {
            Assembly assembly = Assembly.LoadFile(assemblyName);
            Type clsType = assembly.GetType(detailType, true, true);
            return clsType.GetEvents(flag);
        }

    }
}
