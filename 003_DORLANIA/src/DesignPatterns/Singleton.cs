/*
 * Lazily created shared T. The base constructor stores this, so each newly constructed T replaces
 * what Instance returns.
 */
namespace DORLANIA.DesignPatterns
{
    public abstract class Singleton<T> where T : class, new()  
    {
        protected Singleton()
        {
            _instance = this as T;
        }

        private static T _instance;
        public static T Instance
        {
            get
            {
                if (_instance == null) _instance = new T();
                return _instance;
            }
        }
    }
}
