using System;
using System.Collections.Generic;

namespace Multitest
{
    /// <summary>
    /// Класс ManagerLicense управляет лицензиями
    /// </summary>
    public class ManagerLicense
    {
        IOLicense stream;                       //Поток для чтения/записи файлов с лицензиями
        List<License> licenses;               //Список прочитанных лицензий
        List<License> useLicenses;            //Список активных лицензий
        #region Конструктор
        /// <summary>
        /// Конструктор для класс ManagerLicense
        /// </summary>
        /// <param name="dirPath">Путь для хранения лицензий</param>
        public ManagerLicense(string dirPath)
        {
            useLicenses = new List<License>();
            licenses = new List<License>();
            stream = new IOLicense(dirPath);
            ReadAllLicenses();
        }
        /// <summary>
        /// Метод ReadAllLicenses считывает лицензии
        /// </summary>
        private void ReadAllLicenses()
        {        
            // Replaces the whole list with what is read from disk, so every change below is
            // followed by a re-read to keep both lists current.
            licenses = stream.ReadLicenses();
            UpdateUseLicenses();
        }
        /// <summary>
        /// Метод UpdateUseLicenses обновляет список активных лицензий
        /// </summary>
        private void UpdateUseLicenses()
        {
            useLicenses.Clear();
            foreach(License license in licenses)
            {
                // Only licences of type avaible or trial are counted as usable.
                if ((license.Type == EType.avaible) || (license.Type == EType.trial))
                    useLicenses.Add(license);
            }
        }
        #endregion
        #region Свойства
        /// <summary>
        /// Свойство Licenses возвращает список прочитанный лицензий
        /// </summary>
        public List<License> Licenses
        {
            get { return licenses; }
        }
        /// <summary>
        /// Свойство UsingLicenses возвращает список активных лицензий
        /// </summary>
        public List<License> UsingLicenses
        {
            get {return useLicenses;}
        }
        #endregion
        #region Методы работы с лицензией
        /// <summary>
        /// Метод SetLicense устанавливает новую лицензию
        /// </summary>
        /// <param name="nameFile">Путь к файлу с лицензией</param>
        /// <returns>true-лицензия установлена</returns>
        public bool SetLicense(string nameFile)
        {
            if (stream.SaveLicense(nameFile))
            {
               ReadAllLicenses();
               return true;
            }
            return false;
            
        }
        /// <summary>
        /// Метод RemoveLicense удаляет лицензию
        /// </summary>
        /// <param name="license">Ссылка на удаляемую лицензию</param>
        public void RemoveLicense(ref License license)
        {
            // Re-reads after removal so UsingLicenses no longer holds the removed licence.
            stream.RemoveLicense(ref license);
            ReadAllLicenses();
        }
        /// <summary>
        /// Метод UseSoftware обращается к лицензиям и списывает использование программы
        /// </summary>
        /// <returns>true-использование программы дозволено</returns>
        public bool UseSoftware()
        {
            // Charges only the first usable licence: the loop body always returns, so it runs at
            // most once. Returns false only when no usable licence exists.
            for (int i = 0; i < useLicenses.Count; i++)
            {
                License currentLicense = useLicenses[i];
                // Permanent (avaible) licences and licences with NumRun -1 are not decremented;
                // other licences lose one run and the new count is written back.
                if (currentLicense.Type != EType.avaible && currentLicense.NumRun != -1)
                {
                    currentLicense.NumRun -= 1;
                    stream.UpdateRegForLicense(ref currentLicense);
                }
                // Re-reads so the changed run count, and any type change made by the store, show
                // up in the lists.
                ReadAllLicenses();
                return true;
            }
            return false;
        }
        #endregion
    }
}
