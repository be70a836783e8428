using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MapViewer.szyfruj
{
    /// <summary>
    /// Klucz mapy i sprawdzanie kodu aktywacyjnego. Kod to podpis RSA (SHA-256, zapisany w Base64)
    /// klucza mapy, sprawdzany kluczem publicznym wydawcy; klucza prywatnego program nie ma.
    /// </summary>
    public class c_KR_szyfr
    {
        private const string klucz_publiczny = "<RSAKeyValue><Modulus>5tDcXX/Xnd172hxIwMRn2ibzncHYIl0rc1DmG9bnhp/H3qZDRCnv+T6zVp4PCBCNi3RxbdgMVRq/q5Ef3HjsMoBl8dEUygGoh5p8QS75G3Cj53ZeehCkgLPOoEf+OT+FR1Cqb/TUuikUUi/rqraUlKsrbq3H69d3sjHggrRt2BvmCC0RTpvhPjkVrmsdClTstWgR2gdLUSaJ30vKWaaJUEVOk6X6vuaFBDA6tEyo0m1MdbZgAw3gRa9nogHq9Tn5F4DbeAdcZD4yDJqnGa7eXcyG186kieyB3g13TtPVvVp74Aer2gWwWW/PyNorh4Op7fxUfLsg+L3Vfz1oIyJbOw==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        /// <summary>
        /// Klucz mapy: skrót MD5 pliku obrazu mapy, szesnastkowo małymi literami.
        /// </summary>
        public void pobierz_klucz_mapy(string plik_mapy, out string hash)
        {
            try
            {
                byte[] skrot = MD5.Create().ComputeHash(File.ReadAllBytes(plik_mapy));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in skrot)
                    sb.Append(b.ToString("x2"));
                hash = sb.ToString();
            }
            catch
            {
                hash = "";
            }
        }

        /// <returns>1 gdy kod jest ważnym podpisem klucza mapy, 0 w każdym innym przypadku</returns>
        public int sprawdz_aktywacje(string kod, string hash)
        {
            try
            {
                RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
                rsa.FromXmlString(klucz_publiczny);
                byte[] podpis = Convert.FromBase64String(kod.Trim());
                if (rsa.VerifyData(Encoding.ASCII.GetBytes(hash), "SHA256", podpis))
                    return 1;
            }
            catch
            {
            }
            return 0;
        }
    }
}
