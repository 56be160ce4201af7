// Stand-in for the host program's plug-in SDK (XHEPluginsCommon.Attributes): plain attributes that
// keep their arguments, so that the plug-in builds and runs outside the host.
using System;

namespace XHEPluginsCommon.Attributes
{
    public sealed class PluginAttribute : Attribute { }

    public sealed class WorkClassAttribute : Attribute { }

    public sealed class FilePathAttribute : Attribute { }

    public sealed class CodeGenerationAttribute : Attribute
    {
        public string ClassVariableName { get; set; }
        public string ShortDescription { get; set; }
        public string Description { get; set; }
        public bool CanBreak { get; set; }
        public bool HideBreakProperty { get; set; }
    }

    /// <summary>
    /// A resource key and the type whose assembly holds the resources.
    /// </summary>
    public abstract class LocalizedAttribute : Attribute
    {
        protected LocalizedAttribute(string resourceKey, Type resourceType)
        {
            ResourceKey = resourceKey;
            ResourceType = resourceType;
        }

        public string ResourceKey { get; }
        public Type ResourceType { get; }
    }

    public sealed class LocalizedPluginDisplayNameAttribute : LocalizedAttribute
    {
        public LocalizedPluginDisplayNameAttribute(string resourceKey, Type resourceType) : base(resourceKey, resourceType) { }
    }

    public sealed class LocalizedCategoryAttribute : LocalizedAttribute
    {
        public LocalizedCategoryAttribute(string resourceKey, Type resourceType) : base(resourceKey, resourceType) { }
    }

    public sealed class LocalizedDisplayNameAttribute : LocalizedAttribute
    {
        public LocalizedDisplayNameAttribute(string resourceKey, Type resourceType) : base(resourceKey, resourceType) { }
    }

    public sealed class LocalizedDescriptionAttribute : LocalizedAttribute
    {
        public LocalizedDescriptionAttribute(string resourceKey, Type resourceType) : base(resourceKey, resourceType) { }
    }
}
