using IniParser;

namespace CylaVik.conf
{
    /// <summary>
    /// Lee y escribe los archivos .ini de CylaVik con el FileIniDataParser de la librería
    /// ini-parser.
    /// </summary>
    class FileIniDataParserWrapper : FileIniDataParser
    {
    }
}
