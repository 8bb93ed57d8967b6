/*
 * Describes a toolchain hosted on 64-bit Windows that targets 64-bit Linux, layering host and
 * target identifiers over the inherited Linux sysroot.
 */
using System.Collections.Generic;
using UnityEditor.Media.Cross;
using UnityEngine;

namespace UnityEditor.Il2Cpp;

public class ToolchainWindowsX86_64LinuxX86_64 : SysrootLinuxX86_64
{
    public override string Name => "ToolchainWin-x86_64-Linux-x86_64";

    public override string HostPlatform => MediaCrossPlatform.Win;

    public override string HostArch => MediaCrossArchitecture.AMD64;

    public override string TargetPlatform => MediaCrossPlatform.Linux;

    public override string TargetArch => MediaCrossArchitecture.AMD64;

    /// <summary>
    /// Always reports success without doing any setup.
    /// </summary>
    public override bool Initialize() => true;

    /// <summary>
    /// Yields an empty sequence, so this toolchain adds no IL2CPP arguments.
    /// </summary>
    public override IEnumerable<string> GetIl2CppArguments()
    {
        yield break;
    }
}
