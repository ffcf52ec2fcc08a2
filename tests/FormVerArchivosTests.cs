/*
 * Tests FormVerArchivos end to end: each test inserts rows into ConversacionAvisos_Archivos
 * through SqlClient and opens the form with the same connection string. It then reads or clicks
 * the form's private controls by reflection. Finally it checks the texts shown, the image or PDF
 * displayed, the files written to disk and the fecha_revision values the form leaves in the store
 * after closing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ConversacionAvisos_VerArchivos.Tests
{
    /// <summary>
    /// Drives FormVerArchivos as Program.Main joins it, against the SQL Server stand-in that run.sh starts;
    /// each test keeps to its own clave_unica in the store.
    /// </summary>
    public class FormVerArchivosTests
    {
        const String CADENA_CONEXION = "Data Source=127.0.0.1,14331;User ID=sa;Password=x";
        static readonly String DOCUMENTOS = "C:\\Users\\" + Environment.UserName + "\\Documents";
        /// <summary>
        /// Same dd/MM/yyyy form that CONVERT(VARCHAR, ..., 103) yields in Revisiones, so a date set
        /// to today by the form compares equal to this string.
        /// </summary>
        static readonly String HOY = DateTime.Today.ToString("dd/MM/yyyy");
        /// <summary>
        /// A 4×3 PNG, so a test can tell it was decoded by checking the displayed image's size.
        /// </summary>
        static readonly byte[] IMAGEN = Imagen();
        /// <summary>
        /// A short byte array that is only compared byte for byte after the form writes it to disk.
        /// </summary>
        static readonly byte[] PDF = { 0x25, 0x50, 0x44, 0x46, 0x2D, 0x31, 0x0A };

        public FormVerArchivosTests()
        {
            // The form reads the user's Documents folder as a folder of the working folder, as the start does.
            Directory.CreateDirectory(DOCUMENTOS);
        }

        static byte[] Imagen()
        {
            using (var imagen = new Bitmap(4, 3))
            using (var m = new MemoryStream())
            {
                imagen.Save(m, ImageFormat.Png);
                return m.ToArray();
            }
        }

        static DataTable Consulta(String sql, params object[] valores)
        {
            var tabla = new DataTable();
            using (var comando = new SqlCommand(sql, new SqlConnection(CADENA_CONEXION)))
            {
                for (int i = 0; i < valores.Length; i++)
                    comando.Parameters.AddWithValue("@p" + i, valores[i] ?? DBNull.Value);
                new SqlDataAdapter(comando).Fill(tabla);
            }
            return tabla;
        }

        /// <summary>
        /// The VALUES list depends on the table's column order: clave, envío date, revisión date,
        /// destino, numero, tipo, name and contents. The name is "doc" plus numero, so numero 7
        /// gets "doc7", which reappears in the saved file name "GUARDAR - 7 - doc7".
        /// </summary>
        static void Insertar(String clave, String destino, int numero, String tipo, byte[] archivo, String envio, String revision = null)
        {
            Consulta("INSERT INTO dbo.ConversacionAvisos_Archivos VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                clave, envio, revision, destino, numero, tipo, "doc" + numero, archivo);
        }

        /// <summary>
        /// Each row becomes "numero destino fecha", ordered by numero and then destino; a NULL
        /// revision date converts to an empty string, so an unrevised row reads like "1 D2 " with a
        /// trailing space.
        /// </summary>
        static String[] Revisiones(String clave)
        {
            return Consulta("SELECT numero, destino, CONVERT(VARCHAR, fecha_revision, 103) AS fecha_revision FROM dbo.ConversacionAvisos_Archivos WHERE clave_unica = @p0 ORDER BY numero, destino", clave)
                .Rows.Cast<DataRow>().Select(r => r["numero"] + " " + r["destino"] + " " + r["fecha_revision"]).ToArray();
        }

        /// <summary>
        /// DoEvents lets the form finish loading and process pending messages before the caller
        /// reads its controls.
        /// </summary>
        static FormVerArchivos Abrir(String clave, String destino)
        {
            var forma = new FormVerArchivos(CADENA_CONEXION, clave, destino);
            forma.Show();
            Application.DoEvents();
            return forma;
        }

        /// <summary>
        /// Reads a private field of the form by its exact name; a misspelled name makes GetField
        /// return null and the call throw.
        /// </summary>
        static T Control<T>(Form forma, String nombre)
        {
            return (T)typeof(FormVerArchivos).GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(forma);
        }

        static String Texto(Form forma, String nombre)
        {
            return Control<Control>(forma, nombre).Text;
        }

        /// <summary>
        /// Calls the protected OnClick, which raises Click just as a user click would.
        /// </summary>
        static void Clic(Form forma, String nombre)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Control<Control>(forma, nombre), new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Clicks the save button and closes each modal window that it opens, returning their captions.
        /// </summary>
        static List<String> Guardar(Form forma)
        {
            var titulos = new List<String>();
            // The timer keeps ticking inside the modal message loop that the click starts, so each
            // tick closes every open modal Form and records its caption; Clic returns only once
            // those loops have ended.
            using (var reloj = new Timer { Interval = 50 })
            {
                reloj.Tick += (s, e) =>
                {
                    foreach (Form modal in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        titulos.Add(modal.Text);
                        modal.Close();
                    }
                };
                reloj.Start();
                Clic(forma, "pictureBoxDocDescargar");
            }
            return titulos;
        }

        [Fact]
        public void Abrir_MuestraElPrimerArchivoDeLaClaveYDestino()
        {
            // The D2 row has the earliest send date but a different destino, so it must not count:
            // the form shows "1 de 2", not three.
            Insertar("ABRIR", "D1", 1, "PNG", IMAGEN, "2026-12-01");
            Insertar("ABRIR", "D1", 2, "PDF", PDF, "2026-12-02", "2026-12-05");
            Insertar("ABRIR", "D2", 3, "PNG", IMAGEN, "2026-11-30");
            var forma = Abrir("ABRIR", "D1");

            Assert.Equal("ARCHIVOS ENVIADOS POR EL ALUMNO(A): ABRIR", Texto(forma, "textBoxTitulo"));
            Assert.Equal("1 de 2", Texto(forma, "textBoxDocNdeM"));
            // The first row has no revision date, and the expected text shows AHORA in its place.
            Assert.Equal("FECHA DE ENVÍO: 01/12/2026  -  FECHA DE REVISIÓN: AHORA", Texto(forma, "textBoxDocFecha"));
            Assert.True(Control<PictureBox>(forma, "pictureBoxDocDescargar").Visible);
            forma.Close();
        }

        [Fact]
        public void Mostrar_ImagenEnElPanelYPdfEnElVisorDeAcrobat()
        {
            Insertar("MOSTRAR", "D1", 1, "JPG", IMAGEN, "2026-12-01");
            // A type padded with trailing spaces must still be recognised as a PDF when paging to
            // it.
            Insertar("MOSTRAR", "D1", 2, "PDF  ", PDF, "2026-12-02", "2026-12-05");
            var forma = Abrir("MOSTRAR", "D1");
            var panel = Control<Panel>(forma, "panelPictureDocumento");
            var visor = Control<Control>(forma, "axAcroPDFDocumento");

            Assert.Equal(new Size(4, 3), Control<PictureBox>(forma, "pictureBoxDocumento").Image.Size);
            Assert.True(panel.Visible);
            Assert.False(visor.Visible);

            Clic(forma, "pictureBoxDocSig");
            // The form writes the PDF to this fixed file under DOCUMENTOS before loading it; the
            // viewer's text begins with the path it was given.
            String ruta = DOCUMENTOS + "\\TMP_JALVIVIO.pdf";
            Assert.Equal(PDF, File.ReadAllBytes(ruta));
            Assert.StartsWith(ruta, visor.Text);
            Assert.True(visor.Visible);
            Assert.False(panel.Visible);
            Assert.Equal("FECHA DE ENVÍO: 02/12/2026  -  FECHA DE REVISIÓN: 05/12/2026", Texto(forma, "textBoxDocFecha"));
            forma.Close();
        }

        [Fact]
        public void Paginar_AvanzaYRetrocedeSinPasarDeLosExtremos()
        {
            // Send dates run opposite to numero, so the pages follow send date: page 1 is numero 3
            // (30/11/2026), page 2 is numero 2, and page 3 is numero 1 (01/01/2027).
            String[] envios = { "2027-01-01", "2026-12-02", "2026-11-30" };
            for (int n = 1; n <= 3; n++)
                Insertar("PAGINAR", "D1", n, "PNG", IMAGEN, envios[n - 1]);
            var forma = Abrir("PAGINAR", "D1");

            // Going back from the first page stays on 1, and three clicks forward from 1 stop at
            // 3.
            Clic(forma, "pictureBoxDocAnte");
            Assert.Equal("1 de 3", Texto(forma, "textBoxDocNdeM"));
            Clic(forma, "pictureBoxDocSig");
            Clic(forma, "pictureBoxDocSig");
            Clic(forma, "pictureBoxDocSig");
            Assert.Equal("3 de 3", Texto(forma, "textBoxDocNdeM"));
            Assert.StartsWith("FECHA DE ENVÍO: 01/01/2027", Texto(forma, "textBoxDocFecha"));
            Clic(forma, "pictureBoxDocAnte");
            Assert.Equal("2 de 3", Texto(forma, "textBoxDocNdeM"));
            Assert.StartsWith("FECHA DE ENVÍO: 02/12/2026", Texto(forma, "textBoxDocFecha"));
            forma.Close();
        }

        [Fact]
        public void Guardar_EscribeElArchivoMostradoEnLaCarpetaElegidaSinVolverAPreguntar()
        {
            Insertar("GUARDAR", "D1", 7, "PNG", IMAGEN, "2026-12-01");
            Insertar("GUARDAR", "D1", 8, "PDF", PDF, "2026-12-02");
            String carpeta = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(carpeta);
            // A 100-byte file already has the name the form will use for numero 8; the second save
            // must overwrite it with the PDF and show only the COMPLETADO window.
            File.WriteAllBytes(Path.Combine(carpeta, "GUARDAR - 8 - doc8"), new byte[100]);
            var forma = Abrir("GUARDAR", "D1");
            Control<FolderBrowserDialog>(forma, "folderBrowserDialog1").SelectedPath = carpeta;

            Assert.Equal(new[] { "COMPLETADO" }, Guardar(forma));
            Assert.Equal(IMAGEN, File.ReadAllBytes(Path.Combine(carpeta, "GUARDAR - 7 - doc7")));
            Clic(forma, "pictureBoxDocSig");
            Assert.Equal(new[] { "COMPLETADO" }, Guardar(forma));
            Assert.Equal(PDF, File.ReadAllBytes(Path.Combine(carpeta, "GUARDAR - 8 - doc8")));
            // With the chosen folder deleted, the next save fails and must show an ERROR window
            // instead.
            Directory.Delete(carpeta, true);
            Assert.Equal(new[] { "ERROR" }, Guardar(forma));
            forma.Close();
        }

        [Fact]
        public void Cerrar_MarcaRevisadosHoySoloLosArchivosMostrados()
        {
            Insertar("REVISAR", "D1", 1, "PNG", IMAGEN, "2026-12-01");
            Insertar("REVISAR", "D1", 2, "PNG", IMAGEN, "2026-12-02", "2026-12-05");
            Insertar("REVISAR", "D1", 3, "PNG", IMAGEN, "2026-12-03");
            Insertar("REVISAR", "D2", 1, "PNG", IMAGEN, "2026-12-01");
            var forma = Abrir("REVISAR", "D1");
            Clic(forma, "pictureBoxDocSig");
            Clic(forma, "pictureBoxDocAnte");
            forma.Close();

            // Only rows 1 and 2 of D1 were shown. Row 1 gets today's date, row 2 keeps its earlier
            // 05/12/2026, and row 3 stays NULL. D2's row 1, with the same numero but another
            // destino, also stays NULL.
            Assert.Equal(new[] { "1 D1 " + HOY, "1 D2 ", "2 D1 05/12/2026", "3 D1 " }, Revisiones("REVISAR"));
        }

        [Fact]
        public void SinArchivosOConUnPrimerArchivoIlegible_CeroDeCeroSinGuardarNiPaginar()
        {
            // Three bytes are not an image, so the first file can't be shown. Even though row 2 is
            // readable, the form must behave as with no rows at all, like NINGUNO: "0 de 0", no
            // save button, no image, and paging does nothing.
            Insertar("ILEGIBLE", "D1", 1, "PNG", new byte[] { 1, 2, 3 }, "2026-12-01");
            Insertar("ILEGIBLE", "D1", 2, "PNG", IMAGEN, "2026-12-02");
            foreach (String clave in new[] { "NINGUNO", "ILEGIBLE" })
            {
                var forma = Abrir(clave, "D1");
                Clic(forma, "pictureBoxDocSig");
                Clic(forma, "pictureBoxDocAnte");

                Assert.Equal("0 de 0", Texto(forma, "textBoxDocNdeM"));
                Assert.False(Control<PictureBox>(forma, "pictureBoxDocDescargar").Visible);
                Assert.Null(Control<PictureBox>(forma, "pictureBoxDocumento").Image);
                forma.Close();
            }
        }

        [Fact]
        public void Cerrar_RegistraAparteNumerosQueContienenOtro()
        {
            // 112 is sent first, so it is page 1 and 12 is page 2; both were shown, and each must
            // get today's date on its own row even though "12" appears inside "112".
            Insertar("NUMEROS", "D1", 112, "PNG", IMAGEN, "2026-12-01");
            Insertar("NUMEROS", "D1", 12, "PNG", IMAGEN, "2026-12-02");
            var forma = Abrir("NUMEROS", "D1");
            Clic(forma, "pictureBoxDocSig");
            forma.Close();

            Assert.Equal(new[] { "12 D1 " + HOY, "112 D1 " + HOY }, Revisiones("NUMEROS"));
        }
    }
}
