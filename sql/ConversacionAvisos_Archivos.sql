CREATE TABLE dbo.ConversacionAvisos_Archivos (
    clave_unica    NVARCHAR(50)   NOT NULL,
    fecha_envio    DATE           NOT NULL,
    fecha_revision DATE           NULL,
    destino        NVARCHAR(50)   NOT NULL,
    numero         INT            NOT NULL,
    tipo_archivo   CHAR(10)       NOT NULL,
    nombre_archivo NVARCHAR(260)  NOT NULL,
    archivo        VARBINARY(MAX) NOT NULL
)
