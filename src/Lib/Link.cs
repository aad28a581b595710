/*
 * Holds compile-time string constants for the contact email and social page.
 */
using UnityEngine;

namespace Lib
{
	public class Link
	{
		public const string s_contactMail = "contact@studio.example";
		public const string s_facebook = "https://www.facebook.com/samplestudio";
	}
}
