/*
 * Swaps tk2d sprite names between their _jp and _en variants according to LanguageManager. Every
 * entry point goes through MakeLocalizedSpriteName, which rewrites only names ending in one of the
 * two suffixes and reports whether it changed the name.
 */
using System;
using UnityEngine;

public static class SpriteLocalization
{
	public const string JAPANESE_SUFFIX = "_jp";		// このsuffixがあったら日本語モード専用
	public const string ENGLISH_SUFFIX = "_en";			// このsuffixがあったら英語モード専用

	/// <summary>
	/// 初期化時点の切り替え
	/// </summary>
	/// <param name="sprite">Sprite.</param>
	public static void OnSpriteAwake(tk2dSprite sprite)
	{
		string spriteName = string.Empty;
		// If reading CurrentSprite's name throws NullReferenceException, the error is logged and
		// the name stays empty, so it matches neither suffix and the sprite is left as it is.
		try
		{
			spriteName = sprite.CurrentSprite.name;
		}
		catch (NullReferenceException)
		{
			Debug.LogError ("sprite = " + sprite.name);
		}

		string localizedSpriteName;
		if (SpriteLocalization.MakeLocalizedSpriteName(spriteName, out localizedSpriteName,sprite.IsEnglishLocalize))
		{
			sprite.SetSprite(localizedSpriteName);
		}
	}

	//	英語化かチェックして、あっていたら文字列を差し替える
	public static void SetSpriteWrapper(tk2dSprite sprite, string newSpriteName)
	{
		string localizeName;
		SpriteLocalization.MakeLocalizedSpriteName(newSpriteName, out localizeName,sprite.IsEnglishLocalize);
		// SetSprite runs even when the name comes back unchanged.
		sprite.SetSprite(localizeName);
	}

	public static string SetLocalizeName( string newSpriteName, bool isLanguageEnglish){

		// The bool result is dropped, and an unchanged name is returned as given.
		string localizeName;
		SpriteLocalization.MakeLocalizedSpriteName(newSpriteName, out localizeName, isLanguageEnglish);
		return localizeName;
	}

	/// <summary>
	/// A _jp name becomes _en under the English flag only for USA English, and without the flag for
	/// any non-Japanese language; an _en name becomes _jp in Japanese. E.g. title_jp with the flag
	/// set and non-USA English stays title_jp, and without the flag becomes title_en.
	/// </summary>
	public static bool MakeLocalizedSpriteName(string spriteName, out string localizedSpriteName, bool isLanguageEnglish)
	{
		if (spriteName.EndsWith(SpriteLocalization.JAPANESE_SUFFIX))
		{
			if(isLanguageEnglish == true ){
				//アメリカかどうかチェックして、そうだったら差し替え
				if (LanguageManager.Instance.CheckUSAEnglish () ) {
					string local = spriteName.Remove (spriteName.Length - SpriteLocalization.JAPANESE_SUFFIX.Length);
					local += SpriteLocalization.ENGLISH_SUFFIX;
					localizedSpriteName = local;
					return true;
				}
			}else{
				// _jpの文字がついているスプライトは日本語モードではないときに切り替え
				if (LanguageManager.Instance.inLanguage != SystemLanguage.Japanese)
				{
					string local = spriteName.Remove (spriteName.Length - SpriteLocalization.JAPANESE_SUFFIX.Length);
					local += SpriteLocalization.ENGLISH_SUFFIX;
					localizedSpriteName = local;
					return true;
				}
			}
			// no change
		}
		else if (spriteName.EndsWith(SpriteLocalization.ENGLISH_SUFFIX))
		{
			// _enの文字がついているスプライトはは日本語モードの時に切り替え
			if (LanguageManager.Instance.inLanguage == SystemLanguage.Japanese)
			{
				string local = spriteName.Remove (spriteName.Length - SpriteLocalization.ENGLISH_SUFFIX.Length);
				local += SpriteLocalization.JAPANESE_SUFFIX;
				localizedSpriteName = local;
				return true;
			}
			// no change
		}
		localizedSpriteName = spriteName;
		return false;
	}
}
