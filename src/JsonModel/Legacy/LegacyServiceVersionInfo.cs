/*
 * Describes a running service: a name and API version from the caller, plus three version numbers.
 * One is the file version of bcoe.exe in DbLogon.ZenlavoDir, one is the assembly version of
 * DbLogon's assembly, and one is the assembly version of a type the caller passes. Each lookup
 * catches its own exceptions and returns a zero version, so construction never fails on a missing
 * file or a bad type.
 */
#region

using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using JetBrains.Annotations;
using Newtonsoft.Json;
using Zenlavo.Database;

#endregion

namespace Zenlavo.JsonModel.Legacy {
	[
		SuppressMessage("ReSharper", "ClassNeverInstantiated.Global"),
		SuppressMessage("ReSharper", "UnusedMember.Global"),
		SuppressMessage("ReSharper", "AutoPropertyCanBeMadeGetOnly.Global"),
		JsonObject
	]
	public class LegacyServiceVersionInfo {
		[JsonConstructor]
		private LegacyServiceVersionInfo() {
			ServiceName = "";
			ApiVersion = "0";
			// new Version() is 0.0, so the defaults serialize as two-part versions.
			ZenlavoCoreVersion = new Version();
			DblogonVersion = new Version();
			ApplicationVersion = new Version();
		}

		public LegacyServiceVersionInfo([NotNull] string serviceName, [NotNull] string apiVersion, Type type) : this() {
			ServiceName = serviceName;
			ApiVersion = apiVersion;
			ZenlavoCoreVersion = LegacyServiceVersionInfo.GetZenlavoVersion();
			DblogonVersion = GetVersion(typeof(DbLogon));
			ApplicationVersion = GetVersion(type);
		}

		[SuppressMessage("ReSharper", "MemberCanBeMadeStatic.Global")]
		internal Version GetVersion(Type type) {
			try {
				return type.Assembly.GetName().Version;
			} catch (Exception) {
				return new Version();
			}
		}

		public static Version GetZenlavoVersion() {
			try {
				FileVersionInfo fileVersionInfo = 
					FileVersionInfo.GetVersionInfo(Path.Combine(DbLogon.ZenlavoDir, "bcoe.exe"));
				return new Version(
					fileVersionInfo.FileMajorPart,
					fileVersionInfo.FileMinorPart,
					fileVersionInfo.FileBuildPart,
					fileVersionInfo.FilePrivatePart
				);
			} catch (Exception) {
				return new Version(0,0,0,0);
			}
		}

		// ReSharper disable 4 times ConvertToAutoProperty
		[JsonProperty] public string ServiceName { get; private set; }
		[JsonProperty] public string ApiVersion { get; private set; }
		[JsonProperty] public Version ZenlavoCoreVersion { get; private set; }
		[JsonProperty] public Version DblogonVersion { get; private set; }
		[JsonProperty] public Version ApplicationVersion { get; private set; }
	}
}
