using CodeStage.AntiCheat.ObscuredTypes;
using System;

[Serializable]
public class Snake_Card {
	/// <summary>
	/// ObscuredInt and ObscuredFloat keep the values encrypted in memory; this class serializes the
	/// card data.
	/// </summary>
	public ObscuredInt i_applicationID;	// 카드가 적용된 어플 버전
	/// <summary>
	/// The four slots hold card type, grade, stat and level, in that order.
	/// </summary>
	public ObscuredInt[] i_cardInfoArray = new ObscuredInt[4];	// 카드 종류, 등급, 능력치, 레벨
	public ObscuredInt[] i_skillNoArray = new ObscuredInt[2];	// 카드의 능력(롱 & 숏)
	public ObscuredFloat[] f_skillValueArray = new ObscuredFloat[2];	// 카드의 능력 값(롱 & 숏)
	public ObscuredFloat[] f_encryptionFloatArray = new ObscuredFloat[2];	// 암호화된 값(롱 & 숏)
}
