using System;

namespace Registrator
{
    public class Registrator
    {
        public static void Main(string[] arguments)
        {
            try
            {
                // A missing argument throws IndexOutOfRangeException here; the catch below prints
                // its message and the process exits with code 1.
                if (arguments[0] == "register")
                {
                    string subkey = arguments[1];
                    string fileName = arguments[2];
                    CheckKey(subkey);
                    ////Читает них. То, что считалось, заносится в переменную fileContent
                    var file = new System.IO.StreamReader(fileName);
                    var fileContent = file.ReadToEnd();

                    ////Запись... ключа
                    string key = System.IO.Path.GetFileNameWithoutExtension(fileName);

                    // The value is named after the file without its extension, so registering the
                    // same file again overwrites it but still raises Count.
                    CreateKey(@"Software\" + subkey, key, fileContent);
                }
                else if (arguments[0] == "delete")
                {
                    string subkey = arguments[1];
                    CheckKey(subkey);
                    RemoveKey(@"Software\" + subkey);
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                Environment.ExitCode = 1;
            }
        }
        private static void CheckKey(string key)
        {
            // Rejects a leading dot or any "..", so the subkey cannot climb out of the Software
            // branch.
            if (key.StartsWith(".") || key.IndexOf("..") != -1)
            {
                throw new Exception("CheckKey failed");
            }
        }

        private static void CreateKey(string key, string keyName, string contents)
        {

            ///Открыть ключ, если он не существует, то он создается записью. 
            ///Если нет.то как я понял, то происходит обыкновенное считывание
            using (Microsoft.Win32.RegistryKey keyVar = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(key))
            {
                ////Добавление значения ключу
                keyVar.SetValue(keyName, contents);

                // Count is absent on first install, so it defaults to 0. SetValue with an int
                // stores it as DWORD, which makes the cast valid.
                int count = (int)keyVar.GetValue("Count", 0);

                count++;
                ////Добавление значения ключу
                keyVar.SetValue("Count", count);
            }
        }

        private static void RemoveKey(string key)
        {
            //Открыть ключ, если его нет, то он создается СТОЛЬ БУКВАЛЬНО
            Microsoft.Win32.RegistryKey keyVar = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(key);

            //GetValue -  Извлекает имя и значение заданного аргумента для исключаемой подкюча
            int count = (int)keyVar.GetValue("Count", 0);
            Console.WriteLine(count);
            count--;
            // A key with no Count reads 0, drops to -1 and clamps to 0, so it is still deleted.
            // Count 3 becomes 2 and is kept.
            if (count < 0)
                count = 0;
            if (count == 0)
            {
                //удаляется заданный подключ
                keyVar.Close();
                // The handle is closed first so the key can be deleted.
                Microsoft.Win32.Registry.LocalMachine.DeleteSubKey(key);
                Console.WriteLine("Key deleted");
            }
            else
            {
                //устанавливает заданное имя и значение для указанного 
                keyVar.SetValue("Count", count);
                Console.WriteLine("Counter decreased");

            }
        }

    }
}
