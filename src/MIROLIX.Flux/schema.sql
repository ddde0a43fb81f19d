-- Esquema de la base de datos de Flux

-- Procesos de cada Worker e instancia: cada fila es la configuración (Settings) de un thread
CREATE TABLE IF NOT EXISTS process (
    idthread varchar(100) PRIMARY KEY,
    workerid varchar(100) NOT NULL,
    instancenumber int NOT NULL,
    command text NOT NULL,
    interval int NOT NULL DEFAULT 60
);

-- Cola de peticiones (WorkerRequest en JSON); taken: cuándo la tomó el Worker
CREATE TABLE IF NOT EXISTS queue (
    id serial PRIMARY KEY,
    workerid varchar(100) NOT NULL,
    instancenumber int NOT NULL,
    request text NOT NULL,
    taken timestamp
);
