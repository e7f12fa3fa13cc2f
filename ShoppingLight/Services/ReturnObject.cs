using System.Collections.Generic; 

namespace ShoppingLight.Services
{
    /// <summary>
    /// Collects the results of an operation over multiple objects.
    /// </summary>
    public class ReturnObject<T>
    {
        /// <summary>
        /// Overall success
        /// </summary>
        public bool Success { get; protected set; }
        /// <summary>
        /// Binds objects with their results.
        /// </summary>
        protected List<KeyValuePair<T, bool>> SuccessMap { get; set; }

        /// <summary>
        /// An empty result counts as success.
        /// </summary>
        public ReturnObject()
        {
            Success = true;
            SuccessMap = new List<KeyValuePair<T, bool>>();
        }

        /// <summary>
        /// Append a result for an object.
        /// </summary>
        public void Append(T obj, bool success) 
        {
            // Success stays true only while every appended result is true; one false keeps it
            // false until Clear.
            Success &= success;
            SuccessMap.Add(new KeyValuePair<T, bool>(obj, success));
        }
        /// <summary>
        /// Clears the stored data.
        /// </summary>
        public void Clear()
        {
            SuccessMap.Clear();
            Success = true;
        }
        /// <summary>
        /// Debugging method.
        /// </summary>
        public override string ToString()
        {
            return string.Join(", ", SuccessMap);
        }
    }
}
