// control schemes - the desktop scheme goes by eCS_PC and eCS_Windows
public enum eControlSchemes { eCS_PC, eCS_iOS, eCS_Android, eCS_Windows = eCS_PC }
