/*
 * Stand-in for the fingerprint reader's SDK (FINGERSDK.dll), whose reader
 * and SDK can't be had.  It exports only the calls the program uses.
 * A finger is "placed" on the reader by naming a raw 8-bit grey image of
 * 256 x 304 = 77824 bytes in the environment variable FINGERSDK_IMAGE.
 * A feature (and a template) is 512 bytes: the mean of each of 512 equal
 * blocks of the image, in memory order.
 * Build: gcc -shared -fPIC -O2 -o libFINGERSDK.so stubs/FINGERSDK/fingersdk.c
 */
#include <stdio.h>
#include <stdlib.h>

#define RET_OK			0
#define ERR_PARAMETER		14
#define ERR_READFILE		104
#define ERR_IMAGESIZE		106
#define ERR_NOTONEFINGER	109
#define ERR_NOFINGER		202
#define ERR_NOTFINGER		203

#define IMAGE_SIZE	(256 * 304)
#define FEATURE_SIZE	512
#define BLOCK_SIZE	(IMAGE_SIZE / FEATURE_SIZE)
#define SAME_FINGER_TOL	16	/* GetTemplate: largest mean difference */
#define MATCH_TOL	40	/* Match2Finger: tolerance = MATCH_TOL / Security */

/* sum of absolute differences of two features */
static long feature_diff(const unsigned char *a, const unsigned char *b)
{
	long sum = 0;
	int i;

	for (i = 0; i < FEATURE_SIZE; i++)
		sum += abs(a[i] - b[i]);
	return sum;
}

int OpenFingerDevice(int DeviceID)
{
	(void)DeviceID;
	return RET_OK;
}

void CloseFingerDevice(int DeviceID)
{
	(void)DeviceID;
}

int GetFinger(int DeviceID, unsigned char *pImage)
{
	const char *name = getenv("FINGERSDK_IMAGE");
	FILE *f;
	long size;
	int ret = RET_OK;

	(void)DeviceID;
	if (pImage == NULL)
		return ERR_PARAMETER;
	if (name == NULL || *name == '\0' || (f = fopen(name, "rb")) == NULL)
		return ERR_NOFINGER;
	if (fseek(f, 0, SEEK_END) != 0 || (size = ftell(f)) < 0
	    || fseek(f, 0, SEEK_SET) != 0)
		ret = ERR_READFILE;
	else if (size != IMAGE_SIZE)
		ret = ERR_IMAGESIZE;
	else if (fread(pImage, 1, IMAGE_SIZE, f) != IMAGE_SIZE)
		ret = ERR_READFILE;
	fclose(f);
	return ret;
}

int GetCharacter(int DeviceID, unsigned char *pImage, unsigned char *pCharacter)
{
	int i, j;
	unsigned sum;

	(void)DeviceID;
	if (pImage == NULL || pCharacter == NULL)
		return ERR_PARAMETER;
	for (i = 0; i < FEATURE_SIZE; i++) {
		sum = 0;
		for (j = 0; j < BLOCK_SIZE; j++)
			sum += pImage[i * BLOCK_SIZE + j];
		pCharacter[i] = (unsigned char)((sum + BLOCK_SIZE / 2) / BLOCK_SIZE);
	}
	return RET_OK;
}

int GetTemplate(int DeviceID, unsigned char *pFinger1, unsigned char *pFinger2,
		unsigned char *pTemplate)
{
	int i;

	(void)DeviceID;
	if (pFinger1 == NULL || pFinger2 == NULL || pTemplate == NULL)
		return ERR_PARAMETER;
	if (feature_diff(pFinger1, pFinger2) > (long)SAME_FINGER_TOL * FEATURE_SIZE)
		return ERR_NOTONEFINGER;
	for (i = 0; i < FEATURE_SIZE; i++)
		pTemplate[i] = (unsigned char)((pFinger1[i] + pFinger2[i] + 1) / 2);
	return RET_OK;
}

int Match2Finger(int DeviceID, unsigned char *pCharacter, unsigned char *pTemplate,
		 int FingerNum, int Security)
{
	(void)DeviceID;
	(void)FingerNum;
	if (pCharacter == NULL || pTemplate == NULL)
		return ERR_PARAMETER;
	if (Security < 1)
		Security = 1;
	if (Security > 5)
		Security = 5;
	/* mean difference <= MATCH_TOL / Security, kept in integers */
	if (feature_diff(pCharacter, pTemplate) * Security
	    <= (long)MATCH_TOL * FEATURE_SIZE)
		return RET_OK;
	return ERR_NOTFINGER;
}
