/*
 * Gives each subclass T one shared instance, built by reflection through T's non-public
 * parameterless constructor.
 */
using System.Reflection;
namespace DORLANIA.DesignPatterns
{
    public abstract class ThreadSafeSingleton<T> where T : class
    {

        private class SingletonFactory
        {
            /// <summary>
            /// This static initializer runs once per T, before the field is first read, so
            /// concurrent readers get the same object. Only non-public constructors are searched.
            /// </summary>
            internal static readonly T instance = (T)typeof(T).InvokeMember(typeof(T).Name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.CreateInstance, null, null, null);
        }

        public static T Instance
        {
            get
            {
                return SingletonFactory.instance;
            }
        }
        
        protected ThreadSafeSingleton()
        {
        }


        public abstract bool Initialize();
        
    }
}
