// Stand-in for the engine's HideInInspector attribute: keeps a field out of the editor.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}
