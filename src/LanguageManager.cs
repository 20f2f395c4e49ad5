/*
 * Holds the current language in a lazily created single instance. It starts as Japanese when the
 * system language is Japanese and as English otherwise. A separate isNotUSA flag is set from
 * CheckUSA at construction and when leaving a non-Japanese language, and other code uses it to
 * choose between English text and sprite variants.
 */
using UnityEngine;



public class LanguageManager
{
	public SystemLanguage inLanguage;
	private bool isNotUSA = false;

	private static LanguageManager mInstance;

	private LanguageManager()
	{
		if (Application.systemLanguage == SystemLanguage.Japanese) {
			inLanguage = SystemLanguage.Japanese;
		} else {
			inLanguage = SystemLanguage.English;
		}

		//ローカルチェックが失敗した場合はUSAじゃないという判定にしたいので？はここで始動
		if (CheckUSA () == false) {
			isNotUSA = true;
		}

	}
	public bool IsNotUSA { get { return isNotUSA; } }

	public static LanguageManager Instance{
		get {
			if (mInstance == null) {
				mInstance = new LanguageManager();
			}
			return mInstance;
		}
	}

	public bool NotJapaneseLanguage(){
		return inLanguage != SystemLanguage.Japanese;
	}
	public bool ActiveJapaneseLanguage(){
		return inLanguage == SystemLanguage.Japanese;
	}

	public void SetLanguage(SystemLanguage getIn)
	{
		inLanguage = getIn;
	}
	public void ChangeLanguage(){
		// Toggles between Japanese and English; leaving any non-Japanese language runs the USA
		// check first, which can set isNotUSA but never clears it.
		switch (inLanguage) {
		case SystemLanguage.Japanese:
			inLanguage = SystemLanguage.English;
			break;
		default:
			//デフォルトの場合はアメリカかそれ以外かの判定にかける
			if (CheckUSA () == false) {
				isNotUSA = true;
			}
			inLanguage = SystemLanguage.Japanese;
			break;
		}
	}

	//アメリカ入力かそれ以外かを弾くようにしたので、それ以外の場合に選べるようにする
	public void ChangeEnglish(){
		isNotUSA = !isNotUSA;
	}

	//英語で日本用ではない英語か
	public bool CheckUSAEnglish()
	{
		// True only for a non-Japanese language while isNotUSA is false.
		if (inLanguage != SystemLanguage.Japanese) {
			if (isNotUSA == false) {
				return true;
			}
		}
		return false;
	}


	/// <summary>
	/// In the editor only English counts as USA; on a device, the Java plugin's GetLanguage result
	/// must be 1.
	/// </summary>
	private bool CheckUSA()
	{
		bool ret = false;
		if (Application.isEditor == true) {
			if (inLanguage == SystemLanguage.English) {
				ret = true;
			} else {
				ret = false;
			}
		} else {
			AndroidJavaObject plugin = null;
			plugin = new AndroidJavaObject ("jp.pascal.language.CheckLanguage");
			if (plugin != null) {
				//ここでプラグイン内の言語チェック関数を呼ぶ
				int result = plugin.Call<int> ("GetLanguage");
				if(result == 1){
					ret = true;
				}else{
					ret = false;
				}
			} else {
				if (inLanguage == SystemLanguage.English) {
					ret = true;
				} else {
					ret = false;
				}
			}
		}
		return ret;
	}
}
