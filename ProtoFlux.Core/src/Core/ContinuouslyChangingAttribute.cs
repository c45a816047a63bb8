using System;

namespace ProtoFlux.Core
{
    /// <summary>
    /// An attribute to attach to <see cref="NodeRuntime"/> fields to specify
    /// that they continuously change regardless of any inputs (e.g. based on time).
    /// </summary>
    public class ContinuouslyChangingAttribute : Attribute
    {
        /// <summary>
        /// Attaches the field as a continuous change source
        /// </summary>
        public ContinuouslyChangingAttribute()
        {
        }
    }
}
