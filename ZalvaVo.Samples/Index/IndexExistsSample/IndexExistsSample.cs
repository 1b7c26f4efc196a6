/*
 * Checks whether a search index exists at the samples' index location, prints which case holds,
 * then prints "Ok".
 */
using System;
using ZalvaVo;

using ZalvaVo.Samples;

namespace ZalvaVo.Samples.Index
{
    class IndexExistsSample
    {
        [STAThread]
        static void Main(String[] args)
        {
            Console.WriteLine("\nSample: IndexExists");
            // Each message shows the location fetched again from the helper, not the value passed
            // to this check.
            if (SearchEngine.IndexExists(SamplesHelper.GetIndexLocation()))
            {
                Console.WriteLine(" Index exists in : " + SamplesHelper.GetIndexLocation());
            }
            else
            {
                Console.WriteLine(" Index doesn't exist in : " + SamplesHelper.GetIndexLocation());
            }

            Console.WriteLine("Ok");
        }
    }
}
