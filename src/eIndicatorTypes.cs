// background of a SCR_TextIndicator, index into its m_IndicatorTextures
public enum eIndicatorTypes { eIT_None, eIT_Ammo_Normal, eIT_Health, eIT_VendingMachine, eIT_Weapon }
