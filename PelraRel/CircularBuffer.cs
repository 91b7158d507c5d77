using System;

/// <summary>
/// Circular buffer class represents a fixed size of first-in first-out queue.
/// </summary>

public class CircularBuffer
{

   // buffer to store objects
   private string[] m_Buffer;

   public int m_ReadPos;
   public int m_WritePos;
   public int m_Used;
   public int m_Size;

   /// <summary>
   /// Constructor of CircularBuffer
   /// </summary>
   /// <size> The maximum size of the array used to store objects</size>
   public CircularBuffer(int size)
   {
      m_Size = size;
      m_Buffer = new string[size];
      m_ReadPos = 0;
      m_WritePos = 0;
      //data had not been put in yet
      m_Used = 0;
   }

   public void Put(string s)
   {
      lock (this)
      {
         m_Buffer[m_WritePos] = s;
         // The write position wraps with modulo, so when the buffer is full the oldest unread
         // entry is overwritten; with size 3, the fourth Put writes slot 0 again.
         m_WritePos = (m_WritePos + 1) % m_Size;
         if (m_Used == m_Size) m_ReadPos = (m_ReadPos + 1) % m_Size;
         else m_Used += 1;
      }
   }

   public override string ToString()
   {
      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      // Walks slots in array order, not from the read position, and includes empty slots as blank
      // lines.
      foreach (string s in m_Buffer)
      {
         sb.Append(s);
         sb.Append(Environment.NewLine);
      }
      return sb.ToString();
   }

   public string Get()
   {
      lock (this)
      {
         // buffer is empty, throw exception
         if (IsEmpty()) throw new Exception("Buffer is Empty.");
         string ret = m_Buffer[m_ReadPos];
         m_ReadPos = (m_ReadPos + 1) % m_Size;
         m_Used -= 1;
         return ret;
      }
   }

   public bool IsFull()
   {
      lock (this)
      {
         return m_Used == m_Size;
      }
   }

   /// <summary>
   /// Return true if CircularBuffer is empty, otherwise return false.
   /// </summary>
   public bool IsEmpty()
   {
      lock (this)
      {
         return m_Used == 0;
      }
   }
}
