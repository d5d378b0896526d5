using System;
using System.IO.MemoryMappedFiles;
using System.Text;
using System.Windows.Forms;
using CylaVik.conf;

/* Se crea la memoria compartida para que la aplicación y la libreria de firma puedan ver resultados y estado.
 * la memoria compartida usa el mismo nombre "DaltevikMemory" tanto de aplicación como del proceso.*/
namespace WelleTro
{
    /// <summary>
    /// Writes encrypted status and plain data into two named memory-mapped regions whose names come
    /// from configuration.
    /// </summary>
    class SharedMemory
    {// https://codereview.stackexchange.com/questions/71181/communicating-with-named-mutex-and-memory-mapped-file

        public MemoryMappedFile mmf;
        public MemoryMappedFile mmfData;
       

        public void up(string text)
        {

            try
           {
           
              // CreateOrOpen reuses an existing mapping of the same name. The encrypted message in
              // UTF-8 must fit in 1024 bytes or the write throws.
              // The previous mapping is released only after the new handle is open, so the named
              // region stays alive for the reader.
              MemoryMappedFile anterior = mmf;
              mmf = MemoryMappedFile.CreateOrOpen((string)Globals._data_["sharedMemoryId"], 1024);
              if (anterior != null)
                  anterior.Dispose();


                using (MemoryMappedViewAccessor viewAccessor = mmf.CreateViewAccessor())
                {
                //escribe logica en memoria compartida                    
                string cifrado = Crypt.encrypt(concatHeader(text));
                    
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(cifrado);
                // Writes from offset 0 without clearing, so bytes beyond a shorter message remain
                // from the previous write; readers rely on the length prefix.
                viewAccessor.WriteArray(0, bytes, 0, bytes.Length);
                }

            }
            catch (Exception e)
            {
                MessageBox.Show("Error escribiendo sharing.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Console.WriteLine(e.Message);
                Console.WriteLine("Shared memory error");
            }
        }

        public void upData(string text)
        {

            try
            {
                // 13000 bytes; this data is written without encryption.
                MemoryMappedFile anterior = mmfData;
                mmfData = MemoryMappedFile.CreateOrOpen((string)Globals._data_["sharedMemoryIdData"], 13000);
                if (anterior != null)
                    anterior.Dispose();


                using (MemoryMappedViewAccessor viewAccessor = mmfData.CreateViewAccessor())
                {
                Console.WriteLine(concatHeader(text));
                //escribe logica en memoria compartida                    

                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(concatHeader(text));
                viewAccessor.WriteArray(0, bytes, 0, bytes.Length);
                }
                
            }
            catch (Exception e)
            {
                MessageBox.Show("Error escribiendo sharing data.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Console.WriteLine(e.Message);
                Console.WriteLine("Shared memory data error");
            }
        }

    /// <summary>
    /// Both up and upData must have run first, or Dispose is called on null.
    /// </summary>
    public void close()
    {
        mmf.Dispose();
        mmfData.Dispose();
    }

        /// <summary>
        /// Prefix counts characters, not UTF-8 bytes, and includes itself. For "abc": "|&amp;|abc"
        /// is 6, plus 5 is 11, giving "00011|&amp;|abc". Lengths over 99999 give a prefix longer
        /// than 5 digits.
        /// </summary>
        public static string concatHeader(string plainText) //concatena la cantidad de caracteres que contiene el mensaje utilizado para comunicarse con shared memory
        {
          string newPlainText = "|&|" + plainText;
                string longitud = (newPlainText.Length + 5).ToString();
                

                newPlainText = longitud.PadLeft(5, '0')  + newPlainText;
        
        return newPlainText;
        }

    }
}
