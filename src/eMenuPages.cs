// pages of SCR_Menu04_Controller, in the order of m_Pages
public enum eMenuPages { eMP_Main, eMP_LevelSelect, eMP_Options, eMP_Cast, eMP_Inventory, eMP_Stats, eMP_Store, eMP_Social, eMP_Rewards }
