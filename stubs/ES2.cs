// Replacement for Easy Save 2: each value is a file under Application.persistentDataPath, named by the
// part of the identifier before '?'. With encrypt=true it is AES-encrypted (GCM) with a key made from
// the password, so a load with another password fails.
using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using UnityEngine;

public static class ES2
{
	public static bool Exists(string name) => File.Exists(Path.Combine(Application.persistentDataPath, name));

	public static void Save<T>(T value, string identifier)
	{
		byte[] data = Encoding.UTF8.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
		byte[] key = Key(identifier, out string path);
		if (key != null)
		{
			// nonce (12 bytes), tag (16), then the ciphertext
			var box = new byte[28 + data.Length];
			RandomNumberGenerator.Fill(box.AsSpan(0, 12));
			using (var aes = new AesGcm(key, 16))
				aes.Encrypt(box.AsSpan(0, 12), data, box.AsSpan(28), box.AsSpan(12, 16));
			data = box;
		}
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllBytes(path, data);
	}

	public static T Load<T>(string identifier)
	{
		byte[] key = Key(identifier, out string path);
		byte[] data = File.ReadAllBytes(path);
		if (key != null)
		{
			var plain = new byte[data.Length - 28];
			using (var aes = new AesGcm(key, 16))
				aes.Decrypt(data.AsSpan(0, 12), data.AsSpan(28), data.AsSpan(12, 16), plain);
			data = plain;
		}
		return (T)Convert.ChangeType(Encoding.UTF8.GetString(data), typeof(T), CultureInfo.InvariantCulture);
	}

	// The file's path, and the key made from the password when the identifier asks for encryption.
	static byte[] Key(string identifier, out string path)
	{
		string[] parts = identifier.Split('?');
		path = Path.Combine(Application.persistentDataPath, parts[0]);
		var settings = HttpUtility.ParseQueryString(parts.Length > 1 ? parts[1] : "");
		return settings["encrypt"] == "true" ? SHA256.HashData(Encoding.UTF8.GetBytes(settings["password"] ?? "")) : null;
	}
}
