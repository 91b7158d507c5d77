/*
 * Gives complex-number views over a flat IDataBuffer that stores each item as a real value
 * followed by an imaginary value. Every read and write converts between the caller's type T and
 * the storage type U. ComplexData hands out one reused ComplexItem and moves it on each index
 * lookup.
 */
using System;

namespace PelraRel.SAPhysics.DSPSignal
{
    public class ComplexItem<T,U> : IComplexItem<T> where T : struct where U : struct
    {
        private int m_Index;
        private IDataBuffer m_Buffer;

        public ComplexItem(IDataBuffer bufferIn)
        {
            m_Buffer = bufferIn;
        }

        internal int Index
        {
            set { m_Index = value; }
        }

        #region IComplexItem
        /// <summary>
        /// Item i sits at buffer position 2*i plus the buffer offset; for index 3 and offset 10,
        /// the real part is at 16 and the imaginary part at 17.
        /// </summary>
        public T Real
        {
            get {return (T)Convert.ChangeType(m_Buffer.Buffer.GetValue((m_Index*2)+m_Buffer.Offset), typeof(T));}
            set { m_Buffer.Buffer.SetValue((U)Convert.ChangeType(value,typeof(U)), (m_Index*2)+m_Buffer.Offset); }
        }
        public T Imag
        {
            get { return (T)Convert.ChangeType(m_Buffer.Buffer.GetValue((m_Index * 2) + 1 + m_Buffer.Offset), typeof(T)); }
            set { m_Buffer.Buffer.SetValue((U)Convert.ChangeType(value, typeof(U)), (m_Index * 2) + 1 + m_Buffer.Offset); }
        }
        #endregion
    }

    public class ComplexData<T,U> : IComplexData<T> where T:struct where U : struct
    {
        private IDataBuffer m_Buffer;
        private ComplexItem<T,U> m_ItemAccessor;

        public ComplexData(IDataBuffer bufferIn)
        {
            m_Buffer = bufferIn;
        }

        #region IComplexData
        /// <summary>
        /// Every lookup returns the same accessor object with its index moved, so an item kept from
        /// an earlier lookup then reads the latest index.
        /// </summary>
        public IComplexItem<T> this[int index]
        {
            get 
            {
                if (m_ItemAccessor == null)
                {
                    m_ItemAccessor = new ComplexItem<T,U>(m_Buffer);
                }
                m_ItemAccessor.Index = index;
                return m_ItemAccessor; 
            }
        }
        #endregion
    }
}
