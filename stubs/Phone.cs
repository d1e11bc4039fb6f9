// Stand-in for the phone: Unity's screen capture (Texture2D) with no renderer behind it, and Unity's
// Android bridge (AndroidJavaClass, AndroidJavaObject), which keeps the calls and logs what is sent.
using System.Collections.Generic;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
	public enum TextureFormat { RGB24 }

	public class Texture2D : Object
	{
		int width, height;
		byte[] pixels;

		public Texture2D (int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}

		// There is no renderer, so the pixels stay blank.
		public void ReadPixels (Rect source, int destX, int destY) { }

		public void Apply () { }

		public byte[] EncodeToPNG ()
		{
			var png = new MemoryStream ();
			new ImageWriter ().WritePng (pixels, width, height, ColorComponents.RedGreenBlue, png);
			return png.ToArray ();
		}
	}

	public class AndroidJavaObject
	{
		string className;
		List<string> calls = new List<string> ();

		public AndroidJavaObject (string className, params object[] args)
		{
			this.className = args.Length == 0 ? className : Describe (className, args);
		}

		// "class.FIELD" for a string, an object of that name for an object; the phone's numbers are not
		// here, so a number reads 0.
		public T GetStatic<T> (string field) => typeof (T) == typeof (string) ? (T)(object)(className + "." + field) : typeof (T) == typeof (AndroidJavaObject) ? (T)(object)new AndroidJavaObject (className + "." + field) : default;

		// Kept on the object; the intent's setters return the intent itself.
		public T Call<T> (string method, params object[] args)
		{
			calls.Add (Describe (method, args));
			return (T)(object)this;
		}

		public void Call (string method, params object[] args) => Debug.Log (className + "." + Describe (method, args));

		public T CallStatic<T> (string method, params object[] args) => (T)(object)new AndroidJavaObject (className + "." + Describe (method, args));

		static string Describe (string method, object[] args) => method + "(" + string.Join (", ", args) + ")";

		public override string ToString () => calls.Count == 0 ? className : className + " {" + string.Join ("; ", calls) + "}";
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }
	}
}
