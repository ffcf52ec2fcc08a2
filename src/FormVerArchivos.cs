/*
 * Shows the files one person (CLAVE_UNICA) sent to one destination (DESTINO), reading them from
 * the ConversacionAvisos_Archivos table and marking the ones viewed as reviewed. On Load it fills
 * in the title, sizes both viewers, picks the Documents folder used for temporary PDFs, queries
 * the rows and shows the first one. The "N de M" counter text box holds the current position:
 * navigation, saving and the viewed list all parse it, and its TextChanged handler adds the
 * current row's numero to NUMERO_DOCUMENTO_REVISADOS. PDFs are written to a file and opened in the
 * Acrobat control, and other files are decoded as images. On closing, one UPDATE stamps today's
 * date on the viewed rows that had no review date.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Security.Principal;

namespace ConversacionAvisos_VerArchivos
{
    public partial class FormVerArchivos : Form
    {
        /// <summary>
        /// Passed to every query through consultaDatos, which opens and closes its own connection
        /// on each call.
        /// </summary>
        private String CADENA_CONEXION = "";
        /// <summary>
        /// Set by obtenPathParaDocsProbatorios to the account part of the Windows identity.
        /// </summary>
        private String USUARIO = "";
        private String CLAVE_UNICA = "";

        /// <summary>
        /// Filters rows together with CLAVE_UNICA, both in the SELECT and in the closing UPDATE.
        /// </summary>
        private String DESTINO = "";

        /// <summary>
        /// Comma-delimited list that starts and ends with a comma, so a test for ",5," cannot match
        /// "15". After viewing numbers 3 and 7 it reads ",3,7,".
        /// </summary>
        private String NUMERO_DOCUMENTO_REVISADOS = ",";
        /// <summary>
        /// Row i is the file the counter shows as i + 1.
        /// </summary>
        private DataTable DOCUMENTOS_POR_GRUPO = new DataTable();

        /// <summary>
        /// The values are only stored here; they are first used when Load fires.
        /// </summary>
        public FormVerArchivos(String cadena_conexion, String clave_unica, String destino)
        {
            CADENA_CONEXION = cadena_conexion;
            CLAVE_UNICA = clave_unica;
            DESTINO = destino;

            InitializeComponent();
        }

        private void FormVerArchivos_Load(object sender, EventArgs e)
        {
            // Every underscore in the designer title is replaced with the key.
            textBoxTitulo.Text = textBoxTitulo.Text.Replace("_", CLAVE_UNICA);

            panelPictureDocumento.Location = new Point(0, 35);
            // Both viewers fill the area below the 35-pixel strip of controls, 1149x520 giving
            // 1149x485, and only one of them is visible at a time.
            panelPictureDocumento.Size = new Size(panelDocumento.Size.Width, panelDocumento.Size.Height - 35);

            axAcroPDFDocumento.Location = new Point(0, 35);
            axAcroPDFDocumento.Size = new Size(panelDocumento.Size.Width, panelDocumento.Size.Height - 35);

            // Must run before the first document is shown, because mostrarDocumento writes PDFs
            // under fileSystemWatcher1.Path.
            obtenPathParaDocsProbatorios();

            CargaDocumentoProbatorio(0);
        }

        private void obtenPathParaDocsProbatorios()
        {
            try
            {
                USUARIO = WindowsIdentity.GetCurrent().Name;
                String[] SPLIT_USUARIO = USUARIO.Split('\\');
                USUARIO = SPLIT_USUARIO[1];

                fileSystemWatcher1.Path = "C:\\Users\\" + USUARIO + "." + SPLIT_USUARIO[0] + "\\Documents";
            }
            catch
            {
                fileSystemWatcher1.Path = "C:\\Users\\" + USUARIO + "\\Documents";
            }
        }

        private void CargaDocumentoProbatorio(int indice_predeterminado)
        {
            // Clear removes the rows but keeps the columns, and Fill then appends the new result.
            DOCUMENTOS_POR_GRUPO.Clear();

            // The date column is named with its table so the rows sort by date, not by the dd/mm/yyyy
            // text of the select's alias.
            String TXT_CONSULTA = " SELECT      clave_unica, CONVERT(VARCHAR, fecha_envio, 103) AS fecha_envio, CONVERT(VARCHAR, fecha_revision, 103) AS fecha_revision, destino, numero, tipo_archivo, nombre_archivo, archivo " +
                                    " FROM        dbo.ConversacionAvisos_Archivos " +
                                    " WHERE      (clave_unica = @clave_unica) AND(destino = @destino) " +
                                    " ORDER BY    ConversacionAvisos_Archivos.fecha_envio, numero ";
            // Style 103 turns dates into dd/mm/yyyy text. A NULL fecha_revision stays DBNull,
            // whose ToString is "", and mostrarDocumento tests for that.
            consultaDatos(ref DOCUMENTOS_POR_GRUPO, TXT_CONSULTA,
                new SqlParameter("@clave_unica", CLAVE_UNICA ?? ""),
                new SqlParameter("@destino", DESTINO ?? ""));

            if (DOCUMENTOS_POR_GRUPO.Rows.Count > 0)
            {
                pictureBoxDocDescargar.Visible = true;

                // When the first file cannot be shown the counter reads "0 de 0", which also stops
                // navigation and the save button. The counter is written only after the document is
                // shown; setting it fires the change handler, which records this file as viewed.
                if (!mostrarDocumento(indice_predeterminado))
                {
                    pictureBoxDocDescargar.Visible = false;

                    pictureBoxDocumento.Image = null;
                    panelPictureDocumento.Visible = true;
                    axAcroPDFDocumento.Visible = false;

                    textBoxDocNdeM.Text = "0 de 0";
                }
                else textBoxDocNdeM.Text = (indice_predeterminado + 1).ToString() + " de " + DOCUMENTOS_POR_GRUPO.Rows.Count.ToString();
            }
            else
            {
                pictureBoxDocDescargar.Visible = false;

                pictureBoxDocumento.Image = null;
                panelPictureDocumento.Visible = true;
                axAcroPDFDocumento.Visible = false;

                textBoxDocNdeM.Text = "0 de 0";
            }
        }

        /// <summary>
        /// The counter and textBoxDocFecha and textBoxTitulo all call Focus on pictureBoxDocAnte
        /// when entered.
        /// </summary>
        private void textBoxDocNdeM_Enter(object sender, EventArgs e)
        {
            pictureBoxDocAnte.Focus();
        }

        private void pictureBoxDocSig_Click(object sender, EventArgs e)
        {
            mueveNdeMDocumentoProbatorio("S");
        }

        private void pictureBoxDocAnte_Click(object sender, EventArgs e)
        {
            mueveNdeMDocumentoProbatorio("A");
        }

        /// <summary>
        /// "A" steps back and "S" steps forward, and any other value does nothing. The counter
        /// splits on spaces into N, "de" and M. Steps stop at 1 and at M, so "2 de 5" with "S"
        /// gives "3 de 5" and shows row 2.
        /// </summary>
        private void mueveNdeMDocumentoProbatorio(String caso)
        {
            if (textBoxDocNdeM.Text != "0 de 0")
            {
                String[] SPLIT_DOC_NDEM = textBoxDocNdeM.Text.Split(' ');

                int VALOR_N = Convert.ToInt32(SPLIT_DOC_NDEM[0]);
                int VALOR_M = Convert.ToInt32(SPLIT_DOC_NDEM[2]);
                int VALOR_NUEVO = VALOR_N;

                if (caso == "A")
                {
                    if (VALOR_N > 1)
                        VALOR_NUEVO--;
                }
                else if (caso == "S")
                {
                    if (VALOR_N < VALOR_M)
                        VALOR_NUEVO++;
                }

                if (VALOR_NUEVO != VALOR_N)
                {
                    // The counter is written before mostrarDocumento, so the TextChanged handler
                    // records the row even when mostrarDocumento returns false, and that result is
                    // not checked.
                    textBoxDocNdeM.Text = VALOR_NUEVO.ToString() + " de " + VALOR_M.ToString();
                    mostrarDocumento(VALOR_NUEVO - 1);
                }
            }
        }

        private void textBoxDocFecha_Enter(object sender, EventArgs e)
        {
            pictureBoxDocAnte.Focus();
        }

        private void pictureBoxDocDescargar_Click(object sender, EventArgs e)
        {
            bool BANDERA = false;

            // The folder is asked for only while none is chosen, and later saves reuse it without
            // a dialog.
            if (folderBrowserDialog1.SelectedPath == "")
            {
                BANDERA = (folderBrowserDialog1.ShowDialog() == DialogResult.OK);
            }
            else BANDERA = true;

            if (BANDERA)
            {
                String DIRECTORIO = folderBrowserDialog1.SelectedPath;

                Byte[] bytes = null;

                String[] DOCUMENTO_ACTUAL = new String[2];
                String[] SPLIT_DOC_NDEM = textBoxDocNdeM.Text.Split(' ');

                // The button is hidden whenever the counter reads "0 de 0", so N is at least 1
                // here and gives the current row.
                int VALOR_N = Convert.ToInt32(SPLIT_DOC_NDEM[0]) - 1;

                bytes = (Byte[])DOCUMENTOS_POR_GRUPO.Rows[VALOR_N]["archivo"];
                DOCUMENTO_ACTUAL[0] = DOCUMENTOS_POR_GRUPO.Rows[VALOR_N]["numero"].ToString();
                DOCUMENTO_ACTUAL[1] = DOCUMENTOS_POR_GRUPO.Rows[VALOR_N]["nombre_archivo"].ToString();

                String MENSAJE_DESCARGA = "";
                try
                {
                    // The name is key, numero and stored file name, so "A1", 3 and "tarea.pdf"
                    // give "A1 - 3 - tarea.pdf". FileMode.Create overwrites a file of the same
                    // name.
                    using (var fs = new FileStream(Path.Combine(DIRECTORIO, CLAVE_UNICA + " - " + DOCUMENTO_ACTUAL[0] + " - " + DOCUMENTO_ACTUAL[1]), FileMode.Create, FileAccess.Write))
                    {
                        fs.Write(bytes, 0, bytes.Length);
                    }
                }
                catch (Exception ex)
                {
                    // An error opening or writing the file is collected and shown in a message box
                    // rather than thrown.
                    MENSAJE_DESCARGA += ex.ToString() + "\r\n";
                }

                if (MENSAJE_DESCARGA != "")
                    MessageBox.Show("No se ha podido descargar bien el archivo por el siguientes problema:\r\n\r\n" + MENSAJE_DESCARGA, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else MessageBox.Show("Se han descargado el archivo exitosamente.", "COMPLETADO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void FormVerArchivos_FormClosing(object sender, FormClosingEventArgs e)
        {
            // ",3,7," becomes "3,7". The untouched initial "," becomes "", which means nothing was
            // viewed.
            NUMERO_DOCUMENTO_REVISADOS = NUMERO_DOCUMENTO_REVISADOS.Trim(',');

            if (NUMERO_DOCUMENTO_REVISADOS != "")
            {
                String[] NUMEROS = NUMERO_DOCUMENTO_REVISADOS.Split(',');
                String LISTA_NUMEROS = "";
                // Slots 0 and 1 hold the fixed filters, and each viewed number gets its own
                // parameter from slot 2. "3,7" builds the list "@numero0, @numero1".
                SqlParameter[] PARAMETROS = new SqlParameter[NUMEROS.Length + 2];
                PARAMETROS[0] = new SqlParameter("@destino", DESTINO ?? "");
                PARAMETROS[1] = new SqlParameter("@clave_unica", CLAVE_UNICA ?? "");
                for (int i = 0; i < NUMEROS.Length; i++)
                {
                    LISTA_NUMEROS += (i > 0 ? ", " : "") + "@numero" + i.ToString();
                    PARAMETROS[i + 2] = new SqlParameter("@numero" + i.ToString(), NUMEROS[i]);
                }

                // Only rows still lacking fecha_revision are changed, so an earlier review date is
                // kept. The new value is the server's current date without time.
                String TXT_CONSULTA = " UPDATE ConversacionAvisos_Archivos " +
                                      " SET fecha_revision = CONVERT(date, getdate()) " +
                                      " WHERE(destino = @destino) AND(clave_unica = @clave_unica) AND(numero IN(" + LISTA_NUMEROS + ")) AND(fecha_revision IS NULL) ";
                DataTable consulta = new DataTable();
                // Fill runs the UPDATE, and the table stays empty.
                consultaDatos(ref consulta, TXT_CONSULTA, PARAMETROS);
            }
        }

        /// <summary>
        /// Also fires on the "0 de 0" resets, where N - 1 = -1 and nothing is recorded. "3 de 5"
        /// records the numero of row 2.
        /// </summary>
        private void textBoxDocNdeM_TextChanged(object sender, EventArgs e)
        {
            String[] SPLIT_DOC_NDEM = textBoxDocNdeM.Text.Split(' ');

            int VALOR_N = Convert.ToInt32(SPLIT_DOC_NDEM[0]) - 1;

            if (VALOR_N >= 0)
            {
                if (!NUMERO_DOCUMENTO_REVISADOS.Contains("," + DOCUMENTOS_POR_GRUPO.Rows[VALOR_N]["numero"].ToString() + ","))
                    NUMERO_DOCUMENTO_REVISADOS += DOCUMENTOS_POR_GRUPO.Rows[VALOR_N]["numero"].ToString() + ",";
            }
        }

        private void textBoxTitulo_Enter(object sender, EventArgs e)
        {
            pictureBoxDocAnte.Focus();
        }

        /// <summary>
        /// Returns true once the row is shown. It returns false for a negative index, for no rows,
        /// or when writing or decoding the file fails. The viewer is chosen by tipo_archivo,
        /// trimmed and compared case-sensitively to "PDF".
        /// </summary>
        private bool mostrarDocumento(int indice)
        {
            if (indice >= 0)
            {
                if (DOCUMENTOS_POR_GRUPO.Rows.Count > 0)
                {
                    bool BANDERA_PDF = (DOCUMENTOS_POR_GRUPO.Rows[indice]["tipo_archivo"].ToString().Trim() == "PDF");

                    if (BANDERA_PDF)
                    {
                        try
                        {
                            // Every PDF reuses this one file name, and FileMode.Create overwrites
                            // it.
                            String PATH_PDF = fileSystemWatcher1.Path + "\\TMP_JALVIVIO.pdf";
                            Byte[] data = (Byte[])DOCUMENTOS_POR_GRUPO.Rows[indice]["archivo"];

                            textBoxDocFecha.Text = "FECHA DE ENVÍO: " + DOCUMENTOS_POR_GRUPO.Rows[indice]["fecha_envio"].ToString();

                            // An empty review date reads "AHORA" because closing the form stamps
                            // today's date on viewed rows.
                            if (DOCUMENTOS_POR_GRUPO.Rows[indice]["fecha_revision"].ToString() != "")
                                textBoxDocFecha.Text += "  -  FECHA DE REVISIÓN: " + DOCUMENTOS_POR_GRUPO.Rows[indice]["fecha_revision"].ToString();
                            else textBoxDocFecha.Text += "  -  FECHA DE REVISIÓN: AHORA";

                            using (FileStream fs = new FileStream(PATH_PDF, FileMode.Create, FileAccess.ReadWrite))
                            using (var bw = new BinaryWriter(fs))
                            {
                                bw.Write(data);
                                bw.Close();
                            }

                            axAcroPDFDocumento.setView("FitH");
                            axAcroPDFDocumento.LoadFile(PATH_PDF);
                            axAcroPDFDocumento.Visible = true;
                            panelPictureDocumento.Visible = false;
                        }
                        catch
                        {
                            return false;
                        }

                        return true;
                    }

                    try
                    {
                        // The stream is left open, because Image.FromStream needs its stream for
                        // as long as the image is used.
                        MemoryStream mstream = new MemoryStream((Byte[])DOCUMENTOS_POR_GRUPO.Rows[indice]["archivo"]);

                        textBoxDocFecha.Text = "FECHA DE ENVÍO: " + DOCUMENTOS_POR_GRUPO.Rows[indice]["fecha_envio"].ToString();

                        if (DOCUMENTOS_POR_GRUPO.Rows[indice]["fecha_revision"].ToString() != "")
                            textBoxDocFecha.Text += "  -  FECHA DE REVISIÓN: " + DOCUMENTOS_POR_GRUPO.Rows[indice]["fecha_revision"].ToString();
                        else textBoxDocFecha.Text += "  -  FECHA DE REVISIÓN: AHORA";

                        // The AutoSize picture box grows to the image size, and the AutoScroll
                        // panel scrolls it.
                        pictureBoxDocumento.Image = Image.FromStream(mstream);
                        panelPictureDocumento.Visible = true;
                        axAcroPDFDocumento.Visible = false;
                    }
                    catch
                    {
                        return false;
                    }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The table is filled through ref, and with no parameters the params array is empty.
        /// Errors from Open or Fill are not caught here and reach the caller.
        /// </summary>
        private void consultaDatos(ref DataTable consulta, String txt_consulta, params SqlParameter[] parametros)
        {
            using (SqlConnection connection = new SqlConnection(CADENA_CONEXION))
            using (SqlCommand command = new SqlCommand(txt_consulta, connection))
            {
                if (parametros != null)
                    command.Parameters.AddRange(parametros);
                connection.Open();
                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(command))
                    dataAdapter.Fill(consulta);
                connection.Close();
            }
        }
    }
}
