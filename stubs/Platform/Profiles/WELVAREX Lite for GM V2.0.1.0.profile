# Profile "WELVAREX Lite for GM V2.0.1.0" of the stand-in platform: its plug-ins, one a line ("ext" marks an extension).
GMProgrammer
Platform
NorvoRa
