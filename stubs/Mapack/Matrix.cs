// Stand-in for Mapack.Matrix, the dense matrix of the Mapack library: the members the project
// calls (element access, product, transpose, determinant, inverse and solve). A square system is
// solved by LU decomposition with partial pivoting; a system with more rows than columns by
// Householder QR, which gives the least-squares solution.
using System;

namespace Mapack
{
    public class Matrix
    {
        private readonly double[,] m_Data;

        public Matrix(int rows, int columns)
        {
            m_Data = new double[rows, columns];
        }

        public int Rows { get { return m_Data.GetLength(0); } }

        public int Columns { get { return m_Data.GetLength(1); } }

        public double this[int row, int column]
        {
            get { return m_Data[row, column]; }
            set { m_Data[row, column] = value; }
        }

        public static Matrix Diagonal(int rows, int columns, double value)
        {
            Matrix x = new Matrix(rows, columns);
            for (int i = 0; i < Math.Min(rows, columns); i++)
                x[i, i] = value;
            return x;
        }

        public Matrix Transpose()
        {
            Matrix x = new Matrix(Columns, Rows);
            for (int i = 0; i < Rows; i++)
                for (int j = 0; j < Columns; j++)
                    x[j, i] = m_Data[i, j];
            return x;
        }

        public static Matrix operator *(Matrix a, Matrix b)
        {
            if (a.Columns != b.Rows)
                throw new ArgumentException("Matrix dimensions are not valid.");
            Matrix x = new Matrix(a.Rows, b.Columns);
            for (int i = 0; i < a.Rows; i++)
                for (int j = 0; j < b.Columns; j++)
                {
                    double s = 0;
                    for (int k = 0; k < a.Columns; k++)
                        s += a[i, k] * b[k, j];
                    x[i, j] = s;
                }
            return x;
        }

        /// <summary>Determinant of a square matrix, from its LU decomposition.</summary>
        public double Determinant
        {
            get
            {
                if (Rows != Columns)
                    throw new ArgumentException("Matrix must be square.");
                double[,] lu;
                int[] pivot;
                int sign;
                Decompose(out lu, out pivot, out sign);
                double d = sign;
                for (int i = 0; i < Rows; i++)
                    d *= lu[i, i];
                return d;
            }
        }

        /// <summary>Inverse of a square matrix, or the least-squares pseudo-inverse when there are more rows.</summary>
        public Matrix Inverse
        {
            get { return Solve(Diagonal(Rows, Rows, 1.0)); }
        }

        /// <summary>Returns X with this * X = rhs (least squares when this has more rows than columns).</summary>
        public Matrix Solve(Matrix rhs)
        {
            if (rhs.Rows != Rows)
                throw new ArgumentException("Matrix row dimensions must agree.");
            return Rows == Columns ? SolveLU(rhs) : SolveQR(rhs);
        }

        private void Decompose(out double[,] lu, out int[] pivot, out int sign)
        {
            int n = Rows;
            lu = (double[,])m_Data.Clone();
            pivot = new int[n];
            for (int i = 0; i < n; i++)
                pivot[i] = i;
            sign = 1;
            for (int k = 0; k < n; k++)
            {
                int p = k;
                for (int i = k + 1; i < n; i++)
                    if (Math.Abs(lu[i, k]) > Math.Abs(lu[p, k]))
                        p = i;
                if (p != k)
                {
                    for (int j = 0; j < n; j++)
                    {
                        double t = lu[p, j]; lu[p, j] = lu[k, j]; lu[k, j] = t;
                    }
                    int tp = pivot[p]; pivot[p] = pivot[k]; pivot[k] = tp;
                    sign = -sign;
                }
                if (lu[k, k] != 0.0)
                {
                    for (int i = k + 1; i < n; i++)
                    {
                        lu[i, k] /= lu[k, k];
                        for (int j = k + 1; j < n; j++)
                            lu[i, j] -= lu[i, k] * lu[k, j];
                    }
                }
            }
        }

        private Matrix SolveLU(Matrix rhs)
        {
            int n = Rows;
            double[,] lu;
            int[] pivot;
            int sign;
            Decompose(out lu, out pivot, out sign);
            for (int i = 0; i < n; i++)
                if (lu[i, i] == 0.0)
                    throw new InvalidOperationException("Matrix is singular.");

            int m = rhs.Columns;
            Matrix x = new Matrix(n, m);
            for (int i = 0; i < n; i++)
                for (int j = 0; j < m; j++)
                    x[i, j] = rhs[pivot[i], j];
            // Forward substitution with the unit lower triangle, then back substitution.
            for (int k = 0; k < n; k++)
                for (int i = k + 1; i < n; i++)
                    for (int j = 0; j < m; j++)
                        x[i, j] -= x[k, j] * lu[i, k];
            for (int k = n - 1; k >= 0; k--)
            {
                for (int j = 0; j < m; j++)
                    x[k, j] /= lu[k, k];
                for (int i = 0; i < k; i++)
                    for (int j = 0; j < m; j++)
                        x[i, j] -= x[k, j] * lu[i, k];
            }
            return x;
        }

        private Matrix SolveQR(Matrix rhs)
        {
            int rows = Rows, cols = Columns;
            if (rows < cols)
                throw new InvalidOperationException("Matrix is rank deficient.");
            double[,] qr = (double[,])m_Data.Clone();
            double[] rdiag = new double[cols];
            for (int k = 0; k < cols; k++)
            {
                double nrm = 0;
                for (int i = k; i < rows; i++)
                    nrm = Hypot(nrm, qr[i, k]);
                if (nrm != 0.0)
                {
                    if (qr[k, k] < 0)
                        nrm = -nrm;
                    for (int i = k; i < rows; i++)
                        qr[i, k] /= nrm;
                    qr[k, k] += 1.0;
                    for (int j = k + 1; j < cols; j++)
                    {
                        double s = 0.0;
                        for (int i = k; i < rows; i++)
                            s += qr[i, k] * qr[i, j];
                        s = -s / qr[k, k];
                        for (int i = k; i < rows; i++)
                            qr[i, j] += s * qr[i, k];
                    }
                }
                rdiag[k] = -nrm;
            }
            for (int k = 0; k < cols; k++)
                if (rdiag[k] == 0.0)
                    throw new InvalidOperationException("Matrix is rank deficient.");

            int m = rhs.Columns;
            double[,] x = new double[rows, m];
            for (int i = 0; i < rows; i++)
                for (int j = 0; j < m; j++)
                    x[i, j] = rhs[i, j];
            // Apply Q' to the right-hand side.
            for (int k = 0; k < cols; k++)
                for (int j = 0; j < m; j++)
                {
                    double s = 0.0;
                    for (int i = k; i < rows; i++)
                        s += qr[i, k] * x[i, j];
                    s = -s / qr[k, k];
                    for (int i = k; i < rows; i++)
                        x[i, j] += s * qr[i, k];
                }
            // Solve R * X = Q' * rhs.
            for (int k = cols - 1; k >= 0; k--)
            {
                for (int j = 0; j < m; j++)
                    x[k, j] /= rdiag[k];
                for (int i = 0; i < k; i++)
                    for (int j = 0; j < m; j++)
                        x[i, j] -= x[k, j] * qr[i, k];
            }
            Matrix result = new Matrix(cols, m);
            for (int i = 0; i < cols; i++)
                for (int j = 0; j < m; j++)
                    result[i, j] = x[i, j];
            return result;
        }

        /// <summary>
        /// This computes sqrt(a*a + b*b) directly, while Mapack divides by the larger magnitude
        /// first and scales the result back.
        /// </summary>
        private static double Hypot(double a, double b)
        {
            return Math.Sqrt(a * a + b * b);
        }
    }
}
