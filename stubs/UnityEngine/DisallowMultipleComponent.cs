// Stand-in for the engine's DisallowMultipleComponent attribute: one such script an object.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisallowMultipleComponent : Attribute
    {
    }
}
