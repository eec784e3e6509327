/*
 * Stands in for the IrDA label printer library WtPrinterIrDA.dll (dll_ConnectPrinter,
 * dll_DisconnectPrinter, dll_PrintBytes, dll_PrintWString). There is no IrDA here: what the
 * program prints is appended to a file, $PELMEVIA_PRINTER_FILE or printer-output.txt in the
 * current directory, so a printed label can be read.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static FILE *m_pPrinter;

/* Returns 1 when the printer file is open, -1 when it cannot be opened. */
int dll_ConnectPrinter(void)
{
    const char *sPath = getenv("PELMEVIA_PRINTER_FILE");

    if (m_pPrinter == NULL)
        m_pPrinter = fopen(sPath != NULL && *sPath != '\0' ? sPath : "printer-output.txt", "ab");
    return m_pPrinter != NULL ? 1 : -1;
}

int dll_DisconnectPrinter(void)
{
    if (m_pPrinter != NULL)
        fclose(m_pPrinter);
    m_pPrinter = NULL;
    return 1;
}

/* Writes nLen bytes; returns the number written, or -1 when not connected. */
int dll_PrintBytes(const unsigned char *pData, int nLen)
{
    if (m_pPrinter == NULL)
        return -1;
    size_t nWritten = fwrite(pData, 1, (size_t)nLen, m_pPrinter);
    fflush(m_pPrinter);
    return (int)nWritten;
}

/*
 * The string comes without a CharSet, so Mono passes it as UTF-8; nLen counts UTF-16 units.
 * Writes the bytes of the first nLen units and returns the number of bytes written.
 */
int dll_PrintWString(const char *sData, int nLen)
{
    size_t nBytes = 0;

    for (int nUnits = 0; sData[nBytes] != '\0' && nUnits < nLen; nUnits++)
    {
        unsigned char c = (unsigned char)sData[nBytes];
        int nSeq = c < 0x80 ? 1 : c < 0xE0 ? 2 : c < 0xF0 ? 3 : 4;
        if (nSeq == 4)
            nUnits++;   /* a surrogate pair */
        while (nSeq-- > 0 && sData[nBytes] != '\0')
            nBytes++;
    }
    return dll_PrintBytes((const unsigned char *)sData, (int)nBytes);
}
