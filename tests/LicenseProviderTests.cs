/*
 * Checks that, in design mode, XSizer fails licence validation when no license.txt sits beside its
 * assembly. DesigntimeContext temporarily replaces LicenseManager's context so the check sees
 * design-time use and can resolve assemblies to their files.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Reflection;
using DrasaRel.ResizeLib;
using Xunit;

namespace DrasaRel.Tests
{
	//A design-time licence context, standing in for the designer's, that resolves assemblies to their files.
	class DesigntimeContext : LicenseContext, ITypeResolutionService
	{
		public override LicenseUsageMode UsageMode { get { return LicenseUsageMode.Designtime; } }
		/// <summary>
		/// Only ITypeResolutionService is served, by this context itself; any other request gets
		/// null.
		/// </summary>
		public override object GetService(Type type) { return type == typeof(ITypeResolutionService) ? this : null; }
		public string GetPathOfAssembly(AssemblyName name) { return Assembly.Load(name).Location; }
		public Assembly GetAssembly(AssemblyName name) { return Assembly.Load(name); }
		public Assembly GetAssembly(AssemblyName name, bool throwOnError) { return Assembly.Load(name); }
		public Type GetType(string name) { return Type.GetType(name); }
		public Type GetType(string name, bool throwOnError) { return Type.GetType(name, throwOnError); }
		public Type GetType(string name, bool throwOnError, bool ignoreCase) { return Type.GetType(name, throwOnError, ignoreCase); }
		public void ReferenceAssembly(AssemblyName name) { }
	}

	public class LicenseProviderTests
	{
		[Fact]
		public void NoLicenseFileBesideTheAssemblyMeansNoLicence()
		{
			LicenseContext previous = LicenseManager.CurrentContext;
			LicenseManager.CurrentContext = new DesigntimeContext();
			try {
				// The expected path comes from the loaded assembly's location, so the message
				// check holds wherever the tests run.
				string file = Path.Combine(Path.GetDirectoryName(typeof(XSizer).Assembly.Location), "license.txt");
				LicenseException e = Assert.Throws<LicenseException>(() => LicenseManager.Validate(typeof(XSizer)));
				Assert.Contains("License file not found " + file, e.Message);
				Assert.False(LicenseManager.IsValid(typeof(XSizer)));
			}
			finally {
				// Restored in finally so a failed assertion does not leave later tests under the
				// design-time context.
				LicenseManager.CurrentContext = previous;
			}
		}
	}
}
