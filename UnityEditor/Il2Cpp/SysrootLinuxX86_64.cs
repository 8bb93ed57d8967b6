/*
 * Describes the Linux x86_64 sysroot package and turns its install location into the arguments
 * passed to IL2CPP, with every path rooted at the chroot folder.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEditor;
using UnityEditor.Il2Cpp;
using Unity.SysrootPackage.Editor;

namespace UnityEditor.Il2Cpp
{
    public class SysrootLinuxX86_64 : SysrootPackage
    {
        public override string Name { get { return "Unity.Sysroot.Linux_x86_64"; } }
        public override string TargetPlatform { get { return "Linux"; } }
        public override string TargetArch { get {return "x86_64"; } }

        /// <summary>
        /// Every path in the IL2CPP arguments is built from this, so changing it moves all of them
        /// together.
        /// </summary>
        public string SysrootInstallDirectory()
        {
            return InstallDirectory + "/chroot";
        }

        public override IEnumerable<string> GetIl2CppArguments ()
        {
            yield return "--forcerebuild";
            yield return "--chroot-path=" + SysrootInstallDirectory();
            yield return "--cross-toolchain-path=" + SysrootInstallDirectory() + "/usr";
            // Both extra libraries come from the same usr subfolder named by ArchDepString.
            yield return "--additional-libraries=\"" + Path.Combine(SysrootInstallDirectory(), Path.Combine("usr", ArchDepString())) + "/atomic.o" + "\"";
            yield return "--additional-libraries=" + Path.Combine(SysrootInstallDirectory(), Path.Combine("usr", ArchDepString())) + "/libstdc++.a";
        }
    }
}
