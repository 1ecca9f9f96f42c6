namespace NLib
{
    /// <summary>
    /// A plain object made once, on first access.
    /// </summary>
    public class NonMonoSingleton<T> where T : class, new()
    {
        private static T s_instance;

        public static T instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new T();
                }
                return s_instance;
            }
        }
    }
}
