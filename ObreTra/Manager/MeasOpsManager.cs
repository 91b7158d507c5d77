/*
 * Converts between squared IQ magnitude and dBm, and computes the mean power of an IQ record, with
 * an optional threshold that excludes weak samples.
 */
using PelraRel.SAPhysics.DSPSignal;
using System;


namespace ObreTra.Manager
{
    public class MeasOpsManager
    {
        /// <summary>
        /// Computes 10·log10(magSq) + 10, so 1 gives 10 dBm and 0.1 gives 0 dBm; zero maps to -174
        /// instead of the negative infinity that Log10 would return.
        /// </summary>
        public static double magSqTodBm(double magSq)
        {

            double dBm;
            if (magSq != 0)
            {
                dBm = 10.0 * Math.Log10(magSq) + 10.0;
            }
            else
            {
                dBm = -174.0;
            }


            return dBm;
        }

        /// <summary>
        /// Inverse of magSqTodBm: 0 dBm gives 0.1 and -10 dBm gives 0.01.
        /// </summary>
        public static double dBmToMagSq(double dBm) => Math.Pow(10.0, (dBm - 10.0) / 10.0);

        public static double ComputePower(IQSignal iqPoints, TimeRecordSignal pwr, double thresh)
        {

            double accum = 0;
            int cnt = 0;
            double threshMagSq = dBmToMagSq(thresh);

            int headInd = iqPoints.NumberOfPoints;

            bool noThresholding = true;
            // A threshold of -174 or lower disables filtering, so every sample is counted.
            if (thresh > -174)
            {
                noThresholding = false;
            }


            double PwrTdBm = 0;


            if (iqPoints.Data.DataType == DataType.InOrderIQ)
            {



                for (int i = 0; i < headInd; i++)
                {

                    double I = iqPoints.DefaultData[i, IndexerType.I];
                    double Q = iqPoints.DefaultData[i, IndexerType.Q];

                    double val = I * I + Q * Q;

                    double valdBm = magSqTodBm(val);

                    if (pwr != null)
                    {
                        // When pwr is given, it receives the dBm of every sample, including
                        // samples below the threshold, so it must hold at least NumberOfPoints
                        // values.
                        pwr.DefaultData[i] = valdBm;
                    }

                    if (noThresholding || val >= threshMagSq)
                    {
                        accum = accum + val;
                        cnt++;

                    }
                }

            }
            else
            {

                for (int i = 0; i < headInd; i++)
                {

                    double I = iqPoints.Data.Complex[i].Real;
                    double Q = iqPoints.Data.Complex[i].Imag;

                    double val = I * I + Q * Q;

                    double valdBm = magSqTodBm(val);

                    if (pwr != null)
                    {
                        pwr.DefaultData[i] = valdBm;
                    }

                    if (noThresholding || val >= threshMagSq)
                    {
                        accum = accum + val;
                        cnt++;


                    }
                }


            }

            /*计算平均的功率值，转换至dBm*/
            /*先线性平均，计算平均dBmW，再添加余项转换为dbm*/
            if (cnt > 0)
            {
                // Example: samples 0.1 and 0.001 with thresh -10 dBm give threshMagSq 0.01, keep
                // only 0.1, and return 0 dBm; with no threshold, the mean 0.0505 gives about -3.0
                // dBm. When no sample is kept, including for an empty record, the result is -174.
                PwrTdBm = magSqTodBm(accum / cnt);

            }
            else
            {
                PwrTdBm = -174;

            }
            return PwrTdBm;
        }




    }
}
