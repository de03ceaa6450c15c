/* Stand-in for PTUsbDrvIF.dll, the USB driver of the servo amplifier: one simulated amplifier on USB
 * that answers from its own memory (model and serial numbers, parameters).
 * Settings (environment): PTUSBDRV_AMP = attached (default) | none | two | used | mute
 * (no amplifier, two amplifiers, in use by another program, no answer); PTUSBDRV_MODEL sets its model.
 * GetInfo fills each text buffer with up to 31 characters and a NUL.
 * A command is {code lo, code hi, class, no, value (4 bytes, LE)}: 0x0010 reads a parameter,
 * 0x0011 writes one; the answer is {code lo, code hi, status (0 = ok), 0, value (4 bytes, LE)}. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define ER_OK 0x00000000u
#define ER_BAD_PARAM 0xE0000001u
#define ER_AXIS_NOT_FOUND 0xE0000002u
#define ER_AXIS_NOT_UNIQUE 0xE0000003u
#define ER_ALREADY_CONNECTED 0xE0000004u
#define ER_INVALID_AMPHDL 0xE0000005u
#define ER_RCV_SIZE 0xE0000006u
#define ER_TIMEOUT 0xE0000007u

static int32_t params[16][64] = { [0] = { 3, 500 }, [1] = { 320 } };
static int connected;
static int amp;

static const char *state(void)
{
	const char *s = getenv("PTUSBDRV_AMP");
	return s ? s : "attached";
}

static uint32_t present(void)
{
	if (!strcmp(state(), "none"))
		return ER_AXIS_NOT_FOUND;
	return strcmp(state(), "two") ? ER_OK : ER_AXIS_NOT_UNIQUE;
}

static void put(char *buf, const char *text)
{
	strncpy(buf, text, 31);
	buf[31] = 0;
}

uint32_t PTUDL_Connect(uint8_t ampNo, void **hAmp)
{
	uint32_t ret = present();
	if (ret != ER_OK)
		return ret;
	if (!hAmp || ampNo != 0)
		return ER_BAD_PARAM;
	if (connected || !strcmp(state(), "used"))
		return ER_ALREADY_CONNECTED;
	connected = 1;
	*hAmp = &amp;
	return ER_OK;
}

uint32_t PTUDL_GetInfo(char usbAddr, uint8_t *axisAddr, char *ampKind, char *ampNo, char *motKind, char *motNo)
{
	uint32_t ret = present();
	if (ret != ER_OK)
		return ret;
	if (usbAddr != 0 || !axisAddr || !ampKind || !ampNo || !motKind || !motNo)
		return ER_BAD_PARAM;
	const char *model = getenv("PTUSBDRV_MODEL");
	*axisAddr = 0;
	put(ampKind, model ? model : "MADLT15NE");
	put(ampNo, "P2112345678");
	put(motKind, "MSMF012L1U2M");
	put(motNo, "21120001");
	return ER_OK;
}

uint32_t PTUDL_Disconnect(void *hAmp)
{
	if (hAmp != &amp || !connected)
		return ER_INVALID_AMPHDL;
	connected = 0;
	return ER_OK;
}

uint32_t PTUDL_SndCmdAndRcvRsp(void *hAmp, uint16_t sndSize, const uint8_t *sndData, uint16_t rcvSize, uint8_t *rcvData)
{
	if (hAmp != &amp || !connected)
		return ER_INVALID_AMPHDL;
	if (sndSize < 8 || !sndData || !rcvData)
		return ER_BAD_PARAM;
	if (rcvSize < 8)
		return ER_RCV_SIZE;
	if (!strcmp(state(), "mute"))
		return ER_TIMEOUT;
	uint16_t code = sndData[0] | sndData[1] << 8;
	uint8_t cls = sndData[2], no = sndData[3];
	int ok = cls < 16 && no < 64 && (code == 0x0010 || code == 0x0011);
	if (ok && code == 0x0011)
		memcpy(&params[cls][no], sndData + 4, 4);
	memcpy(rcvData, sndData, 2);
	rcvData[2] = ok ? 0 : 1;
	rcvData[3] = 0;
	memset(rcvData + 4, 0, 4);
	if (ok)
		memcpy(rcvData + 4, &params[cls][no], 4);
	return ER_OK;
}
