using System;
using System.IO;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace DrasaRel.Licensing
{
	/// <summary>
	/// This License class will be passed around by the license manager.
	/// </summary>
	public class DrasaRelLicense: License{
		/// <summary>
		/// The license key read for this license.
		/// </summary>
		private string  licenseKey = null;
		/// <summary>
		/// Kept alongside the key but not read anywhere in this class.
		/// </summary>
		private DrasaRelLicenseProvider owner = null;

		/// <summary>
		/// Create the License instance for the provider that made it.
		/// Key is a string that represents the user.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="key"></param>
		public DrasaRelLicense(DrasaRelLicenseProvider owner, string key){
			// Either argument may be null; nothing here checks them.
			this.owner = owner;
			this.licenseKey = key;
		}

        /// <summary>
        /// Return the key.
        /// </summary>
		public override string LicenseKey { 
			get {
				return this.licenseKey;
			}
		}


		/// <summary>
		/// Called when the user of this license has finished.
		/// </summary>
		public override void Dispose(){
		}
	}

     /// <summary>
	/// License provider that reads the key from a file called "license.txt"
	/// in the same directory as the assembly using the component, with this format:
	/// 
	/// KEY=YourKey
	/// 
	/// Any key found is accepted.
	/// </summary>
	public class DrasaRelLicenseProvider:System.ComponentModel.LicenseProvider
	{
		/// <summary>
		/// Key words looked for in "license.txt".
		/// </summary>
		private const string keyName = "KEY=";
		/// <summary>
		/// Matched case-insensitively, like keyName, because each line is upper-cased before
		/// searching.
		/// </summary>
		private const string nameName = "NAME=";

        /// <summary>
        /// Validate the key.
        /// </summary>
        /// <param name="key">the data read from disk</param>
        /// <param name="type">license type being created</param>
        /// <returns>bool indicateing license validity</returns>
		protected bool IsKeyValid(string key, System.Type type){
			//
			// Any key that is present is valid.
			//
			if ( key != null ){
				// Any non-null string passes, including an empty one from a bare "KEY=" line.
				return true;
			}
			return false;


		}
        /// <summary>
        /// Called when the component runs and needs a license, or once at design time.
        /// </summary>
        /// <param name="context">
        /// </param>
        /// <param name="type">Type of the control we are to license</param>
        /// <param name="instance">
        /// </param>
        /// <param name="allowExceptions">Allow us to throw an exception when no license file exists</param>
        /// <returns>DrasaRelLicense class or null if no license exists</returns>
		public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, System.Type type, object instance, bool allowExceptions){
			DrasaRelLicense lic = null;

			//
			// context is null if I'm not running on a form or an object
			// an example is a instantiated as a global too early.
			if ( context == null ){
				// Without a context there is nowhere to read or save a key, so no license is
				// issued and nothing is thrown.
				return null;
			}
			
			//
			// At design time use the key already saved in the context.
			//
			if ( context.UsageMode == LicenseUsageMode.Designtime ){
				// A key saved earlier by SetSavedLicenseKey is reused here, so the file is read
				// only if none was saved.
				string key = (string) context.GetSavedLicenseKey(type,null);
				if ( key != null  && IsKeyValid(key,type) == true){
					lic = new DrasaRelLicense(this,key);
				}
			}

			//
			// If there is no license generated so far read it
			// from disk and save it in the context.
			//
			if ( lic == null ){
				// The assembly path comes from the designer's type resolution service, not from
				// the type itself.
				System.ComponentModel.Design.ITypeResolutionService trs = (System.ComponentModel.Design.ITypeResolutionService)context.GetService(typeof(ITypeResolutionService));
				//
				// Get the path to the assembly that holds the type
				//
				string path = trs.GetPathOfAssembly(type.Assembly.GetName());
				//
				// Build the path to license.txt, which the protected key must be in
				//
				string filename = Path.Combine(Path.GetDirectoryName(path), "license.txt"); 
				//
				// read the file if it exists
				//
				if ( File.Exists(filename) == true ){
					//
					// format is:
					// KEY=YourKey
					//
					try{
						using (StreamReader sr = new StreamReader(filename)) {


							// Declared outside the loop, so once a key is found, every later line
							// re-creates the license and saves it again. The last KEY= line in the
							// file wins.
							string key = null;
							String input;
							while ((input = sr.ReadLine()) != null) {
								String s = input.ToUpper();

								int indexName = s.IndexOf(nameName);
								if ( indexName >= 0 ){
									String name = input.Substring(indexName + nameName.Length,input.Length -(indexName + nameName.Length));
								}
								// The offset found in the upper-cased copy is applied to the
								// original line, so the key keeps its case. For "my key=Abc":
								// indexKey is 3, the key starts at 3 + 4 = 7, and its length is 10
								// - 7 = 3, giving "Abc".
								int indexKey = s.IndexOf(keyName);
								if ( indexKey >= 0 ){
									key = input.Substring(indexKey + keyName.Length,input.Length - (indexKey + keyName.Length));
								}

								if ( key != null ){
									lic = new DrasaRelLicense(this,key);
									context.SetSavedLicenseKey(type,lic.LicenseKey);
								}
							}
						}
					}catch(Exception){
					}
				}else{
					// A file with no KEY= line returns null without throwing. Only a missing file
					// can throw.
					if ( allowExceptions == true ){
						throw new LicenseException(type,instance,"License file not found " + filename);
					}else{
						return null;
					}
				}
			}
			// Null unless a key was found at design time or in the file.
			return lic;
			

		}
	}
}
