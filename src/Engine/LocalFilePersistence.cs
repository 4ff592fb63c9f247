/*
 * Keeps the user as XML in user.xml under the persistent data path: Load gives null when the file
 * is absent, and Save overwrites the whole file.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace Engine
{
	public interface IPersistence
	{
		User Load ();

		void Save (User user);
	}

	public class LocalFilePersistence : IPersistence
	{
		/// <summary>
		/// One serializer for User, built once and shared by every instance.
		/// </summary>
		private static XmlSerializer serializer = new XmlSerializer (typeof (User));

		public string FilePath {
			get {
				return Path.Combine (Application.persistentDataPath, "user.xml");
			}
		}

		public User Load ()
		{
			if (!File.Exists (FilePath)) {
				return null;
			}
			using (FileStream stream = File.OpenRead (FilePath)) {
				return (User) serializer.Deserialize (stream);
			}
		}

		public void Save (User user)
		{
			using (FileStream stream = File.Create (FilePath)) {
				serializer.Serialize (stream, user);
			}
		}
	}
}
