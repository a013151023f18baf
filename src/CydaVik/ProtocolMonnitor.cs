/*
 * Watches requests waiting for a reply in two stages. AddProtocolData starts tracking a request.
 * Update, which reads Time.deltaTime and so runs once per frame, adds elapsed time to each entry.
 * An entry over WaitTime is logged as a warning and moved to the second list. As soon as any
 * second-stage entry exceeds AgainWaitTime, both lists are cleared. RemoveProtocolData stops
 * tracking the first match in each list. A single shared instance is created lazily on first
 * access.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CydaVik
{
    public class ProtocolData
    {
        /// <summary>
        /// The value -1 means "unset", which matches the defaults of AddProtocolData and
        /// RemoveProtocolData.
        /// </summary>
        public int mProtocol;
        public int mnSubProtocol;
        public string mstrSubProtocol;
        /// <summary>
        /// This holds the time elapsed since tracking began, not a timestamp.
        /// </summary>
        public float mSendTime;

        public ProtocolData()
        {
            Clear();
        }

        public void Clear()
        {
            mProtocol = -1;
            mnSubProtocol = -1;
            mstrSubProtocol = null;
            mSendTime = 0.0f;
        }
    }

    public class ProtocolMonnitor
    {
        public float WaitTime = 2.0f;
        /// <summary>
        /// Entries keep their elapsed time when they move between lists, so this limit counts from
        /// the original send. With the defaults, the warning comes after about 2s and the clear
        /// after about 10s in total.
        /// </summary>
        public float AgainWaitTime = 10.0f;

        /// <summary>
        /// Lazy creation takes no lock.
        /// </summary>
        static ProtocolMonnitor mInstance = null;
        List<ProtocolData> mWaitProtocols;
        List<ProtocolData> mAgainWaitProtocols;
        ProtocolMonnitor()
        {
            mWaitProtocols = new List<ProtocolData>();
            mAgainWaitProtocols = new List<ProtocolData>();
        }
        public static ProtocolMonnitor instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new ProtocolMonnitor();
                return mInstance;
            }
        }


        public void Init()
        {
            mWaitProtocols.Clear();
            mAgainWaitProtocols.Clear();
        }

        public void Release()
        {
            mWaitProtocols.Clear();
            mAgainWaitProtocols.Clear();
        }

        public void AddProtocolData(int protocol, int subProtocol = -1, string strSubProtocol = null)
        {
            ProtocolData data = new ProtocolData();
            data.mProtocol = protocol;
            data.mnSubProtocol = subProtocol;
            data.mstrSubProtocol = strSubProtocol;
            mWaitProtocols.Add(data);
        }


        /// <summary>
        /// All three keys must match, and the string is compared by value. At most one entry is
        /// removed from each list.
        /// </summary>
        public void RemoveProtocolData(int protocol, int subProtocol = -1, string strSubProtocol = null)
        {
            for (int i = 0; i < mWaitProtocols.Count; i ++ )
            {
                if (mWaitProtocols[i].mProtocol == protocol && mWaitProtocols[i].mnSubProtocol == subProtocol && strSubProtocol == mWaitProtocols[i].mstrSubProtocol )
                {
                    mWaitProtocols.RemoveAt(i);
                    break;
                }
            }

            for (int i = 0; i < mAgainWaitProtocols.Count; i++)
            {
                if (mAgainWaitProtocols[i].mProtocol == protocol && mAgainWaitProtocols[i].mnSubProtocol == subProtocol && strSubProtocol == mAgainWaitProtocols[i].mstrSubProtocol)
                {
                    // The callback runs only for entries removed from the second list.
                    OnRemoveProtocolMonitorData(mAgainWaitProtocols[i]);
                    mAgainWaitProtocols.RemoveAt(i);
                    break;
                }
            }
        }


        public void OnRemoveProtocolMonitorData(ProtocolData data)
        {
        }

        public void Update()
        {
            // Expired entries are collected first so that no list is changed while it is being
            // iterated.
            List<ProtocolData> waitTimeTolonDatas = new List<ProtocolData>();
            for (int i = 0; i < mWaitProtocols.Count; i ++ )
            {
                mWaitProtocols[i].mSendTime += Time.deltaTime;
                if (mWaitProtocols[i].mSendTime > WaitTime)
                {
                    waitTimeTolonDatas.Add(mWaitProtocols[i]);
                }
            }

            if (waitTimeTolonDatas.Count > 0)
            {
                OnWaitTimeTolong(waitTimeTolonDatas);
            }

            
            // A moved entry keeps its mSendTime, and the second loop below adds time to it again.
            for (int i = 0; i < waitTimeTolonDatas.Count; i ++ )
            {
                mAgainWaitProtocols.Add(waitTimeTolonDatas[i]);
                mWaitProtocols.Remove(waitTimeTolonDatas[i]);
            }

            ProtocolData waitWaitTimeTolonData = null;
            // Only the first entry over the limit is taken; one is enough, since the handler
            // clears everything.
            for (int i = 0; i < mAgainWaitProtocols.Count; i ++ )
            {
                mAgainWaitProtocols[i].mSendTime += Time.deltaTime;
                if (mAgainWaitProtocols[i].mSendTime > AgainWaitTime)
                {
                    waitWaitTimeTolonData = mAgainWaitProtocols[i];
                    break;
                }
            }

            if (waitWaitTimeTolonData != null)
            {
                OnWaitWaitTimeTolong(waitWaitTimeTolonData);
            }
        }

        public void OnWaitTimeTolong(List<ProtocolData> dataList)
        {
            for (int i = 0; i < dataList.Count; i++)
            {
                Debug.LogWarning("dataList:  mProtocol :" + dataList[i].mProtocol
                    + " mSubProtocol : " + dataList[i].mnSubProtocol);
            }
        }

        public void OnWaitWaitTimeTolong(ProtocolData proData)
        {
            // Every tracked request is dropped, not just the one passed in.
            mWaitProtocols.Clear();
            mAgainWaitProtocols.Clear();
        }
    }
}
