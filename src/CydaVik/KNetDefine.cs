/*
 * Holds shared network sizes: receive buffer length, decompression buffer length, send count
 * limit.
 */
using UnityEngine;

namespace CydaVik
{
	public class KNetDefine
	{
		public static int 		m_NetBufLen = 65535;
		public static int 		m_UnCompressedLen = 327679; //65535*5 给解压缩用的
		public static short 	g_sMaxSendDataCount = 200;
	}
}
