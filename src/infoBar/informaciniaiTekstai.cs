/*
 * Serializable record of an id with parallel arrays of titles and texts; infoCatch collects these
 * and keys them by id.
 */
using UnityEngine;

namespace infoBar
{
    [System.Serializable]
    public class informaciniaiTekstai
    {
        public string id;
        public string[] pavadinimas;
        public string[] tekstas;


        public informaciniaiTekstai(string vardas, string[] pavadinimai, string[] textai)
        {
            id = vardas;
            pavadinimas= pavadinimai;
            tekstas=textai;
        }
    }
}
