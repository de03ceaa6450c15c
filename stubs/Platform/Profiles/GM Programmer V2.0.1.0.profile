# Profile "GM Programmer V2.0.1.0" of the stand-in platform: its plug-ins are the program and the stubs.
