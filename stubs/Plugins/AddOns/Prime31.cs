// Stand-in of the Prime31 plug-ins: MonoBehaviourGUI (base of StoreKitGUIManager_lanrivio) and the namespaces the scripts import.
using UnityEngine;

namespace Prime31
{
    public class MonoBehaviourGUI : MonoBehaviour { }
}

namespace P31
{
    /// <summary>Placeholder: the namespace is only imported by a using, and a namespace exists only while it holds a type.</summary>
    internal static class NamespacePlaceholder { }
}

namespace P31RestKit
{
    /// <summary>Placeholder: the namespace is only imported by a using.</summary>
    internal static class NamespacePlaceholder { }
}

namespace com.P31.Spark.Base
{
    /// <summary>Placeholder: the namespace is only imported by a using.</summary>
    internal static class NamespacePlaceholder { }
}
