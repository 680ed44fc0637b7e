#!/bin/sh
# Install step of the Neevia Document Converter stand-in. Usage: install.sh <program's working folder>
# Makes the converter's folder there with DEF_FOLDERS\IN and DEF_FOLDERS\ERROR (backslashes kept: under
# Linux each is one folder name, as the program's Path.Combine sees them) and records the folder, relative
# to the working folder, in HKLM SOFTWARE\Neevia.Com\docConverterPro value PATH through Mono's registry.
set -e
mkdir -p "$1/C:\\Neevia/DEF_FOLDERS\\IN" "$1/C:\\Neevia/DEF_FOLDERS\\ERROR"
csharp -e 'Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Neevia.Com\docConverterPro").SetValue("PATH", @"C:\Neevia");'
