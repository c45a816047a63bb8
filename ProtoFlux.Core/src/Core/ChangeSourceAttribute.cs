/*
 * Marker attribute with no data; only its presence on a target matters.
 */
using System;

namespace ProtoFlux.Core
{
    public class ChangeSourceAttribute : Attribute
    {
        public ChangeSourceAttribute()
        {

        }
    }
}
