/*
 * Holds one question: its text and two answer strings, serializable so arrays of it appear in the
 * Unity inspector.
 */
using UnityEngine;

namespace KlausName {
    [System.Serializable]
    public class Uzduotys {

        public string uzduotis;
        public string atsakymas1;
        public string atsakymas2;

        public Uzduotys(string uzd, string ats1, string ats2) {
            uzduotis = uzd;
            atsakymas1 = ats1;
            atsakymas2 = ats2;
        }

    }

}
