/*
 * Serializable gift definition: a name and picture, an openType, then thirty numbered item slots,
 * each with itmeType, itmeID, number and odds, followed by openBoxType and TypeNumber1. Field
 * names are kept exactly as spelled, so a loader that matches by name must use itmeType and
 * piture.
 */
using System;

[Serializable]
public class giftTemplateVO
{
	public int giftID;
	public string giftName;
	public string giftNameID;
	public int piture;
	public int openType;
	/// <summary>
	/// The thirty slots are separate fields, not an array, so any code iterating them has to build
	/// each field name or list all thirty out.
	/// </summary>
	public int itmeType1;
	public int itmeID1;
	public int number1;
	/// <summary>
	/// No odds total is stored anywhere in the class, so code weighing slots by odds has to sum
	/// them itself.
	/// </summary>
	public int odds1;
	public int itmeType2;
	public int itmeID2;
	public int number2;
	public int odds2;
	public int itmeType3;
	public int itmeID3;
	public int number3;
	public int odds3;
	public int itmeType4;
	public int itmeID4;
	public int number4;
	public int odds4;
	public int itmeType5;
	public int itmeID5;
	public int number5;
	public int odds5;
	public int itmeType6;
	public int itmeID6;
	public int number6;
	public int odds6;
	public int itmeType7;
	public int itmeID7;
	public int number7;
	public int odds7;
	public int itmeType8;
	public int itmeID8;
	public int number8;
	public int odds8;
	public int itmeType9;
	public int itmeID9;
	public int number9;
	public int odds9;
	public int itmeType10;
	public int itmeID10;
	public int number10;
	public int odds10;
	public int itmeType11;
	public int itmeID11;
	public int number11;
	public int odds11;
	public int itmeType12;
	public int itmeID12;
	public int number12;
	public int odds12;
	public int itmeType13;
	public int itmeID13;
	public int number13;
	public int odds13;
	public int itmeType14;
	public int itmeID14;
	public int number14;
	public int odds14;
	public int itmeType15;
	public int itmeID15;
	public int number15;
	public int odds15;
	public int itmeType16;
	public int itmeID16;
	public int number16;
	public int odds16;
	public int itmeType17;
	public int itmeID17;
	public int number17;
	public int odds17;
	public int itmeType18;
	public int itmeID18;
	public int number18;
	public int odds18;
	public int itmeType19;
	public int itmeID19;
	public int number19;
	public int odds19;
	public int itmeType20;
	public int itmeID20;
	public int number20;
	public int odds20;
	public int itmeType21;
	public int itmeID21;
	public int number21;
	public int odds21;
	public int itmeType22;
	public int itmeID22;
	public int number22;
	public int odds22;
	public int itmeType23;
	public int itmeID23;
	public int number23;
	public int odds23;
	public int itmeType24;
	public int itmeID24;
	public int number24;
	public int odds24;
	public int itmeType25;
	public int itmeID25;
	public int number25;
	public int odds25;
	public int itmeType26;
	public int itmeID26;
	public int number26;
	public int odds26;
	public int itmeType27;
	public int itmeID27;
	public int number27;
	public int odds27;
	public int itmeType28;
	public int itmeID28;
	public int number28;
	public int odds28;
	public int itmeType29;
	public int itmeID29;
	public int number29;
	public int odds29;
	public int itmeType30;
	public int itmeID30;
	public int number30;
	public int odds30;
	/// <summary>
	/// openBoxType and TypeNumber1 sit after the slots and are not part of them, despite the 1
	/// suffix; openBoxType is also a different field from openType.
	/// </summary>
	public int openBoxType;
	public int TypeNumber1;
}
