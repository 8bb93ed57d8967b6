// Stand-in for the editor's sysroot package base class and its platform names, written from the two
// IL2CPP classes that use them (UnityEditor/Il2Cpp). No editor runs here.
using System.Collections.Generic;
using System.IO;

namespace Unity.SysrootPackage.Editor
{
    public abstract class SysrootPackage
    {
        public abstract string Name { get; }
        // A package runs on the platform it targets unless it says otherwise.
        public virtual string HostPlatform => TargetPlatform;
        public virtual string HostArch => TargetArch;
        public abstract string TargetPlatform { get; }
        public abstract string TargetArch { get; }
        public string InstallDirectory { get; set; }

        // The target's arch-dependent library folder, such as lib/x86_64-linux-gnu.
        public string ArchDepString() => "lib/" + TargetArch + "-" + TargetPlatform.ToLowerInvariant() + "-gnu";

        public abstract IEnumerable<string> GetIl2CppArguments();

        // A package is ready once it is installed.
        public virtual bool Initialize() => Directory.Exists(InstallDirectory);
    }
}

namespace UnityEditor.Media.Cross
{
    public static class MediaCrossPlatform
    {
        public const string Win = "Windows";
        public const string Linux = "Linux";
    }

    public static class MediaCrossArchitecture
    {
        public const string AMD64 = "x86_64";
    }
}
