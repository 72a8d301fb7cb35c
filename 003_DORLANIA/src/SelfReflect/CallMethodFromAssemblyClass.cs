/*
 * Loads an assembly from a file path and invokes a named method of a type inside it by reflection.
 * Two variants create a fresh instance through the parameterless constructor, and two call the
 * method on a caller-supplied target. Each pair makes the call once through GetMethod/Invoke and
 * once through Type.InvokeMember. Null or empty names are rejected before anything is loaded, and
 * each variant returns true on success and otherwise throws, never returning false.
 */
using System;
using System.Reflection;

namespace DORLANIA.SelfReflect
{
    /// <summary>
    /// Only Specific Use
    /// </summary>
    public static class CallMethodFromAssemblyClass
    {
        /// <summary>
        /// Call Method in A Assembly
        /// </summary>
        /// <param name="assemblyName">DLL</param>
        /// <param name="detailType">like XXX.XXX.ClassA,include namespace</param>
        /// <param name="methodName">like a</param>
        /// <param name="paras">Only When Need</param>
        public static bool CallMethodFromAssembly(string assemblyName, string detailType, string methodName, object[] paras)
        {
            // A plain Exception is thrown before any loading, so a bad argument never touches the
            // file system.
            if (assemblyName == null || assemblyName.Length == 0) { throw (new Exception("Invalid parameters")); }
            if (detailType == null || detailType.Length == 0) { throw (new Exception("Invalid parameters")); }
            if (methodName == null || methodName.Length == 0) { throw (new Exception("Invalid parameters")); }
            try
            {
                // Assembly.LoadFile requires an absolute path; a relative path throws
                // ArgumentException.
                Assembly asb = Assembly.LoadFile(assemblyName);
                // throwOnError makes a missing type throw TypeLoadException, and ignoreCase lets
                // "a.b.classa" match "A.B.ClassA".
                Type type = asb.GetType(detailType, true, true);
                // NonPublic lets private methods be found, but when the name is overloaded this
                // lookup throws AmbiguousMatchException, and a missing name gives null, which then
                // fails at Invoke.
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                // An instance is created even when the method is static, so the type needs a
                // parameterless constructor or this throws MissingMethodException.
                object obj = Activator.CreateInstance(type);
                // For a static method obj is ignored; paras must match the parameter count and
                // types, or be null for none, and the method's return value is discarded.
                method.Invoke(obj, paras);
                return true;
            }
            catch (Exception exp) { throw (exp); }
        }
        /// <summary>
        /// Call Method in A Assembly
        /// </summary>
        /// <param name="assemblyName">DLL</param>
        /// <param name="detailType">like XXX.XXX.ClassA,include namespace</param>
        /// <param name="methodName">like a</param>
        /// <param name="paras">Only When Need</param>
        public static bool CallMethodFromAssembly_2(string assemblyName, string detailType, string methodName, object[] paras)
        {
            if (assemblyName == null || assemblyName.Length == 0) { throw (new Exception("Invalid parameters")); }
            if (detailType == null || detailType.Length == 0) { throw (new Exception("Invalid parameters")); }
            if (methodName == null || methodName.Length == 0) { throw (new Exception("Invalid parameters")); }
            try
            {
                Assembly asb = Assembly.LoadFile(assemblyName);
                Type type = asb.GetType(detailType, true, true);
                object obj = Activator.CreateInstance(type);
                // Unlike GetMethod, InvokeMember uses the default binder to choose among overloads
                // by the types in paras; no match throws MissingMethodException.
                type.InvokeMember(methodName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.InvokeMethod, null, obj, paras);
                return true;
            }
            catch (Exception exp) { throw (exp); }
        }
        /// <summary>
        /// Call Method in A Assembly
        /// </summary>
        /// <param name="assemblyName">DLL</param>
        /// <param name="detailType">like XXX.XXX.ClassA,include namespace</param>
        /// <param name="methodName">like a</param>
        /// <param name="paras">Only When Need</param>
        /// <param name="SpecfiedTarget">Specify A Target/Object</param>
        public static bool CallMethodFromAssemblyUseExternalTarget(string assemblyName, string detailType, string methodName, object[] paras, object SpecfiedTarget)
        {
            if (assemblyName == null || assemblyName.Length == 0) { throw (new Exception("Invalid parameters")); }
            if (detailType == null || detailType.Length == 0) { throw (new Exception("Invalid parameters")); }
            if (methodName == null || methodName.Length == 0) { throw (new Exception("Invalid parameters")); }
            // The target is required even for a static method, where it is then ignored.
            if (SpecfiedTarget == null) { throw (new Exception("Invalid parameters")); }
            try
            {
                Assembly asb = Assembly.LoadFile(assemblyName);
                Type type = asb.GetType(detailType, true, true);
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                // The assembly is loaded only to find the method; for an instance method the
                // target must be of the declaring type or Invoke throws TargetException.
                method.Invoke(SpecfiedTarget, paras);
                return true;
            }
            catch (Exception exp) { throw (exp); }
        }
        /// <summary>
        /// Call Method in A Assembly
        /// </summary>
        /// <param name="assemblyName">DLL</param>
        /// <param name="detailType">like XXX.XXX.ClassA,include namespace</param>
        /// <param name="methodName">like a</param>
        /// <param name="paras">Only When Need</param>
        /// <param name="SpecfiedTarget">specify a target/object</param>
        public static bool CallMethodFromAssemblyUseExternalTarget_2(string assemblyName, string detailType, string methodName, object[] paras, object SpecfiedTarget)
        {
            if (assemblyName == null || assemblyName.Length == 0) { throw (new Exception("Invalid parameters")); }
            if (detailType == null || detailType.Length == 0) { throw (new Exception("Invalid parameters")); }
            if (methodName == null || methodName.Length == 0) { throw (new Exception("Invalid parameters")); }
            if (SpecfiedTarget == null) { throw (new Exception("Invalid parameters")); }
            try
            {
                Assembly asb = Assembly.LoadFile(assemblyName);
                Type type = asb.GetType(detailType, true, true);
                // Overloads are resolved from paras against the supplied target, with no instance
                // created.
                type.InvokeMember(methodName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.InvokeMethod, null, SpecfiedTarget, paras);
                return true;
            }
            catch (Exception exp) { throw (exp); }
        }
    }
}
