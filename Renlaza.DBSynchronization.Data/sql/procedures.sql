-- The five stored procedures the data layer calls. Each takes exactly the parameters its caller
-- adds; i_operation/i_option pick the branch. Load after schema.sql:
--   mysql renlaza < procedures.sql
DELIMITER //

-- Users of the tenant (DBUser): S/A find, S/B list (with a filter), S/C projects, S/D profiles,
-- U/D insert or update, P add a project to a user.
DROP PROCEDURE IF EXISTS PRC_AFW_ADSYNCHRONIZATION //
CREATE PROCEDURE PRC_AFW_ADSYNCHRONIZATION(
  IN i_operation VARCHAR(1), IN i_option VARCHAR(1), IN i_guid VARCHAR(255), INOUT i_userid INT,
  IN i_username VARCHAR(255), IN i_domain VARCHAR(100), IN i_name VARCHAR(255), IN i_department VARCHAR(100),
  IN i_phone1 VARCHAR(50), IN i_phone2 VARCHAR(50), IN i_phone3 VARCHAR(50), IN i_fax VARCHAR(50),
  IN i_movil VARCHAR(50), IN i_address VARCHAR(255), IN i_email VARCHAR(255), IN i_active INT,
  IN i_title VARCHAR(100), IN i_company VARCHAR(100), IN i_building VARCHAR(100), IN i_password VARCHAR(512),
  IN i_projectid INT, IN i_profileid INT, IN i_index INT, IN i_city VARCHAR(100), IN i_country VARCHAR(100),
  IN i_CodJefeInm INT, IN i_identity_number VARCHAR(50), IN i_filterDB TEXT, IN i_company_load VARCHAR(20),
  IN i_default_company INT, OUT o_err_cod INT, OUT o_err_msg VARCHAR(255))
BEGIN
  DECLARE v_depto, v_city, v_country, v_company, v_charge INT DEFAULT NULL;
  SET o_err_cod = 0, o_err_msg = '';
  SET @user_select = 'SELECT U.CODUSUARIO AS codusuario, U.USERNAME AS username, U.UNAME AS uname, U.EMAIL AS email,
     U.USER_ACTIVE AS user_active, DEPTO.NOMDEPTO AS nomdepto, U.PHONE1 AS phone1, U.PHONE2 AS phone2, U.PHONE3 AS phone3,
     U.FAX AS fax, U.MOBIL AS mobil, U.ADDRESS1 AS address1, U.CLAVE AS clave, COMPANY.DESCRIPTION AS company,
     U.BUILDING AS description, CITY.ID AS cityid, CITY.DESCRIPTION AS CYTYDESCRIPTION, COUNTRY.ID AS countryid,
     COUNTRY.DESCRIPTION AS COUNTRYDESCRIPTION, CHARGES.CHA_DESCRIPTION AS CHARGESDESCRIPTION, U.SYNC_DOMAIN AS sync_domain,
     U.IDENTITY_NUMBER AS identity_number, U.CODJEFEINM AS CodJefeInm,
     (SELECT B.USERNAME FROM USERS B WHERE B.CODUSUARIO = U.CODJEFEINM) AS userNameJefeInm
   FROM USERS U LEFT JOIN DEPARTMENTS DEPTO ON DEPTO.CODDEPTO = U.CODDEPTO
     LEFT JOIN CITIES CITY ON CITY.ID = U.CITY_ID LEFT JOIN COUNTRIES COUNTRY ON COUNTRY.ID = U.COUNTRY_ID
     LEFT JOIN COMPANIES COMPANY ON COMPANY.ID = U.COMPANY_ID LEFT JOIN CHARGES_CATALOG CHARGES ON CHARGES.CHA_ID = U.CHARGE_ID
     LEFT JOIN PROFILES ON PROFILES.CODPERFIL = U.CODPERFIL';
  IF i_operation = 'S' AND i_option = 'A' THEN
    SET @sql = CONCAT(@user_select, ' WHERE (U.GUID = ? AND ? <> '''') OR U.USERNAME = ? ORDER BY (U.GUID = ?) DESC LIMIT 1');
    SET @g = i_guid, @u = i_username;
    PREPARE stmt FROM @sql; EXECUTE stmt USING @g, @g, @u, @g; DEALLOCATE PREPARE stmt;
  ELSEIF i_operation = 'S' AND i_option = 'B' THEN
    -- The filter is SQL text built by the configurator's filter dialog.
    SET @sql = CONCAT(@user_select, IF(TRIM(IFNULL(i_filterDB, '')) = '', '', CONCAT(' WHERE (', i_filterDB, ')')), ' ORDER BY U.CODUSUARIO');
    PREPARE stmt FROM @sql; EXECUTE stmt; DEALLOCATE PREPARE stmt;
  ELSEIF i_operation = 'S' AND i_option = 'C' THEN
    SELECT FL_INT_ID AS fl_int_id, FL_STR_PROJECT_NAME AS fl_str_project_name FROM PROJECTS ORDER BY FL_INT_ID;
  ELSEIF i_operation = 'S' AND i_option = 'D' THEN
    SELECT CODPERFIL AS codperfil, NOMPERFIL AS nomperfil FROM PROFILES ORDER BY CODPERFIL;
  ELSEIF i_operation = 'U' THEN
    IF TRIM(IFNULL(i_department, '')) <> '' THEN
      INSERT IGNORE INTO DEPARTMENTS (NOMDEPTO) VALUES (TRIM(i_department));
      SELECT CODDEPTO INTO v_depto FROM DEPARTMENTS WHERE NOMDEPTO = TRIM(i_department);
    END IF;
    IF TRIM(IFNULL(i_city, '')) <> '' THEN
      INSERT IGNORE INTO CITIES (DESCRIPTION) VALUES (TRIM(i_city));
      SELECT ID INTO v_city FROM CITIES WHERE DESCRIPTION = TRIM(i_city);
    END IF;
    IF TRIM(IFNULL(i_country, '')) <> '' THEN
      INSERT IGNORE INTO COUNTRIES (DESCRIPTION) VALUES (TRIM(i_country));
      SELECT ID INTO v_country FROM COUNTRIES WHERE DESCRIPTION = TRIM(i_country);
    END IF;
    IF TRIM(IFNULL(i_title, '')) <> '' THEN
      INSERT IGNORE INTO CHARGES_CATALOG (CHA_DESCRIPTION) VALUES (TRIM(i_title));
      SELECT CHA_ID INTO v_charge FROM CHARGES_CATALOG WHERE CHA_DESCRIPTION = TRIM(i_title);
    END IF;
    -- The company text is taken from the directory only when Company_Load is Default (or not set).
    IF IFNULL(i_company_load, '') IN ('', 'Default') AND TRIM(IFNULL(i_company, '')) <> '' THEN
      INSERT IGNORE INTO COMPANIES (DESCRIPTION) VALUES (TRIM(i_company));
      SELECT ID INTO v_company FROM COMPANIES WHERE DESCRIPTION = TRIM(i_company);
    END IF;
    IF IFNULL(i_userid, 0) > 0 THEN
      UPDATE USERS SET GUID = i_guid, USERNAME = i_username, UNAME = i_name, EMAIL = i_email, USER_ACTIVE = i_active,
        CODDEPTO = v_depto, PHONE1 = i_phone1, PHONE2 = i_phone2, PHONE3 = i_phone3, FAX = i_fax, MOBIL = i_movil,
        ADDRESS1 = i_address, CLAVE = i_password, COMPANY_ID = IF(IFNULL(i_company_load, '') IN ('', 'Default'), v_company, COMPANY_ID),
        CHARGE_ID = v_charge, BUILDING = i_building, CITY_ID = v_city, COUNTRY_ID = v_country, SYNC_DOMAIN = i_domain,
        IDENTITY_NUMBER = i_identity_number, CODJEFEINM = NULLIF(i_CodJefeInm, 0)
      WHERE CODUSUARIO = i_userid;
    ELSE
      INSERT INTO USERS (GUID, USERNAME, UNAME, EMAIL, USER_ACTIVE, CODDEPTO, PHONE1, PHONE2, PHONE3, FAX, MOBIL, ADDRESS1,
        CLAVE, COMPANY_ID, CHARGE_ID, BUILDING, CITY_ID, COUNTRY_ID, SYNC_DOMAIN, IDENTITY_NUMBER, CODJEFEINM, CODPERFIL)
      VALUES (i_guid, i_username, i_name, i_email, i_active, v_depto, i_phone1, i_phone2, i_phone3, i_fax, i_movil, i_address,
        i_password, v_company, v_charge, i_building, v_city, v_country, i_domain, i_identity_number, NULLIF(i_CodJefeInm, 0),
        NULLIF(i_profileid, 0));
      SET i_userid = LAST_INSERT_ID();
      IF IFNULL(i_projectid, 0) > 0 THEN
        INSERT IGNORE INTO USER_PROJECTS (CODUSUARIO, FL_INT_ID) VALUES (i_userid, i_projectid);
      END IF;
    END IF;
    -- A chosen default company becomes the user's company in the help desk.
    IF i_company_load = 'Selected' AND IFNULL(i_default_company, 0) > 0 THEN
      DELETE FROM ASDK_USER_VENDOR WHERE USER_ID = i_userid;
      INSERT INTO ASDK_USER_VENDOR (USER_ID, VENDOR_ID) VALUES (i_userid, i_default_company);
    END IF;
  ELSEIF i_operation = 'P' THEN
    INSERT IGNORE INTO USER_PROJECTS (CODUSUARIO, FL_INT_ID) VALUES (i_userid, i_projectid);
  END IF;
END //

-- Sync projects (Project): S reads, I inserts, U updates, D deletes; the option picks the table.
DROP PROCEDURE IF EXISTS PRC_AFW_ADSYNC_PROJECTS //
CREATE PROCEDURE PRC_AFW_ADSYNC_PROJECTS(
  IN i_operation VARCHAR(1), IN i_option VARCHAR(1), INOUT io_id_project INT, IN i_name VARCHAR(100),
  IN i_database VARCHAR(100), IN i_domain VARCHAR(100), IN i_username VARCHAR(255), IN i_password VARCHAR(512),
  IN i_order INT, IN i_modifyAd INT, IN i_modifyDb INT, IN i_period DECIMAL(18,2), IN i_filterDb TEXT,
  IN i_defaultPass VARCHAR(512), IN i_pagesize INT, IN i_defaultPath VARCHAR(512), IN i_enable INT, IN i_profileid INT,
  IN i_uidLdap VARCHAR(100), IN i_port VARCHAR(10), IN i_isDefault INT, IN i_alterMethod INT, IN i_ssl INT,
  IN i_authentiType INT, IN i_idserverfilt INT, IN i_server VARCHAR(512), IN i_filter VARCHAR(1024),
  IN i_connectstring VARCHAR(1024), IN i_provider VARCHAR(100), IN i_asdkproject INT, IN i_mapping_id INT,
  IN i_value_mapping VARCHAR(100), IN i_default_company INT, IN i_company_load VARCHAR(20), IN i_is_encrypt INT,
  IN i_index INT, IN i_identity_number VARCHAR(50), OUT o_err_cod INT, OUT o_err_msg VARCHAR(255))
BEGIN
  SET o_err_cod = 0, o_err_msg = '';
  IF i_operation = 'S' THEN
    CASE i_option
      WHEN 'A' THEN SELECT ID_PROJECT, NAME, DOMAIN, USER_NAME, PASSWORD, ORDER_SYNC, MODIFY_AD, MODIFY_DB, PERIOD,
          DEFAULT_PASSWORD, FILTERDB, PAGESIZE, AD_WRITE_PATH, `ENABLE`, PROFILE_ID, UIDLDAP, PORT, IS_DEFAULT,
          ALTERNATIVE_METHOD, `SSL`, COMPANY_LOAD_DESC, DEFAULT_COMPANY, IS_ENCRYPT FROM AFW_ADSYNC_PROJECT ORDER BY ID_PROJECT;
      WHEN 'B' THEN SELECT A.ID_AUTHENTICA, A.NAME FROM AFW_ADSYNC_PROJECT_AUTH P
          JOIN AFW_ADSYNC_AUTHENTICA A ON A.ID_AUTHENTICA = P.ID_AUTHENTICA WHERE P.ID_PROJECT = io_id_project;
      WHEN 'C' THEN SELECT ID, SERVER, FILTER FROM AFW_ADSYNC_SERVER WHERE ID_PROJECT = io_id_project ORDER BY ID;
      WHEN 'D' THEN SELECT CONNECTION_STRING, PROVIDER_NAME, IS_ENCRYPT FROM AFW_ADSYNC_CONNECTION WHERE ID_PROJECT = io_id_project;
      WHEN 'E' THEN SELECT ID_ASDK_PROJECT FROM AFW_ADSYNC_PROJECT_ASDK WHERE ID_PROJECT = io_id_project;
      WHEN 'F' THEN SELECT M.ID_MAPPING, M.NAME, P.VALUE FROM AFW_ADSYNC_PROJECT_MAPPING P
          JOIN AFW_ADSYNC_MAPPING M ON M.ID_MAPPING = P.ID_MAPPING WHERE P.ID_PROJECT = io_id_project ORDER BY M.ID_MAPPING;
      WHEN 'G' THEN SELECT ID_MAPPING, NAME FROM AFW_ADSYNC_MAPPING ORDER BY ID_MAPPING;
      WHEN 'H' THEN SELECT ID_AUTHENTICA, NAME FROM AFW_ADSYNC_AUTHENTICA ORDER BY ID_AUTHENTICA;
    END CASE;
  ELSEIF i_operation = 'I' THEN
    CASE i_option
      WHEN 'A' THEN
        INSERT INTO AFW_ADSYNC_PROJECT (NAME, DATABASE_NAME, DOMAIN, USER_NAME, PASSWORD, ORDER_SYNC, MODIFY_AD, MODIFY_DB,
          PERIOD, DEFAULT_PASSWORD, FILTERDB, PAGESIZE, AD_WRITE_PATH, `ENABLE`, PROFILE_ID, UIDLDAP, PORT, IS_DEFAULT,
          ALTERNATIVE_METHOD, `SSL`, COMPANY_LOAD_DESC, DEFAULT_COMPANY, IS_ENCRYPT)
        VALUES (i_name, i_database, i_domain, i_username, i_password, i_order, i_modifyAd, i_modifyDb, i_period,
          i_defaultPass, i_filterDb, i_pagesize, i_defaultPath, i_enable, i_profileid, i_uidLdap, i_port, i_isDefault,
          i_alterMethod, i_ssl, i_company_load, i_default_company, i_is_encrypt);
        SET io_id_project = LAST_INSERT_ID();
      WHEN 'B' THEN INSERT INTO AFW_ADSYNC_SERVER (ID_PROJECT, SERVER, FILTER) VALUES (io_id_project, i_server, i_filter);
      WHEN 'C' THEN INSERT INTO AFW_ADSYNC_CONNECTION (ID_PROJECT, CONNECTION_STRING, PROVIDER_NAME, IS_ENCRYPT)
          VALUES (io_id_project, i_connectstring, i_provider, i_is_encrypt);
      WHEN 'D' THEN INSERT INTO AFW_ADSYNC_PROJECT_ASDK (ID_PROJECT, ID_ASDK_PROJECT) VALUES (io_id_project, i_asdkproject);
      WHEN 'E' THEN
        -- A project keeps one value per mapping: saving it again replaces the value.
        DELETE FROM AFW_ADSYNC_PROJECT_MAPPING WHERE ID_PROJECT = io_id_project AND ID_MAPPING = i_mapping_id;
        INSERT INTO AFW_ADSYNC_PROJECT_MAPPING (ID_PROJECT, ID_MAPPING, VALUE) VALUES (io_id_project, i_mapping_id, i_value_mapping);
      WHEN 'F' THEN INSERT INTO AFW_ADSYNC_PROJECT_AUTH (ID_PROJECT, ID_AUTHENTICA) VALUES (io_id_project, i_authentiType);
    END CASE;
  ELSEIF i_operation = 'U' AND i_option = 'A' THEN
    UPDATE AFW_ADSYNC_PROJECT SET NAME = i_name, DATABASE_NAME = i_database, DOMAIN = i_domain, USER_NAME = i_username,
      PASSWORD = i_password, ORDER_SYNC = i_order, MODIFY_AD = i_modifyAd, MODIFY_DB = i_modifyDb, PERIOD = i_period,
      DEFAULT_PASSWORD = i_defaultPass, FILTERDB = i_filterDb, PAGESIZE = i_pagesize, AD_WRITE_PATH = i_defaultPath,
      `ENABLE` = i_enable, PROFILE_ID = i_profileid, UIDLDAP = i_uidLdap, PORT = i_port, IS_DEFAULT = i_isDefault,
      ALTERNATIVE_METHOD = i_alterMethod, `SSL` = i_ssl, COMPANY_LOAD_DESC = i_company_load,
      DEFAULT_COMPANY = i_default_company, IS_ENCRYPT = i_is_encrypt
    WHERE ID_PROJECT = io_id_project;
  ELSEIF i_operation = 'D' THEN
    IF i_option IN ('A', 'B') THEN DELETE FROM AFW_ADSYNC_SERVER WHERE ID_PROJECT = io_id_project; END IF;
    IF i_option IN ('A', 'C') THEN DELETE FROM AFW_ADSYNC_CONNECTION WHERE ID_PROJECT = io_id_project; END IF;
    IF i_option IN ('A', 'D') THEN DELETE FROM AFW_ADSYNC_PROJECT_ASDK WHERE ID_PROJECT = io_id_project; END IF;
    IF i_option IN ('A', 'E') THEN DELETE FROM AFW_ADSYNC_PROJECT_AUTH WHERE ID_PROJECT = io_id_project; END IF;
    IF i_option = 'A' THEN
      DELETE FROM AFW_ADSYNC_PROJECT_MAPPING WHERE ID_PROJECT = io_id_project;
      DELETE FROM AFW_ADSYNC_PROJECT WHERE ID_PROJECT = io_id_project;
    END IF;
  END IF;
END //

-- Company queries (CompanySync): S/A and S/C the query of a project (C once parametrised),
-- S/B and S/D its parameters, I/U/D keep them, U/C records the parameter list.
DROP PROCEDURE IF EXISTS PRC_AFW_ADSYNC_QUERY //
CREATE PROCEDURE PRC_AFW_ADSYNC_QUERY(
  IN i_operation VARCHAR(1), IN i_option VARCHAR(1), INOUT io_query_id INT, IN i_project_id INT,
  INOUT io_param_id INT, IN i_sentence TEXT, IN i_destination_table VARCHAR(100), IN i_name VARCHAR(50),
  IN i_type VARCHAR(50), IN i_presicion INT, IN i_length INT, IN i_source_field VARCHAR(50),
  OUT o_err_cod INT, OUT o_err_msg VARCHAR(255))
BEGIN
  SET o_err_cod = 0, o_err_msg = '';
  IF i_operation = 'S' AND i_option IN ('A', 'C') THEN
    SELECT ID, SENTENCE, DESTINATION_TABLE, PARAMS, PARAM_COUNT FROM AFW_ADSYNC_QUERY
    WHERE PROJECT_ID = i_project_id AND (i_option = 'A' OR PARAMETRIZED = 1) ORDER BY ID;
  ELSEIF i_operation = 'S' AND i_option IN ('B', 'D') THEN
    SELECT ID, NAME, TYPE, PRESICION, LENGTH, SOURCE_FIELD, ID AS PARAMID FROM AFW_ADSYNC_QUERY_PARAM
    WHERE QUERY_ID = io_query_id ORDER BY ID;
  ELSEIF i_operation = 'I' AND i_option = 'A' THEN
    INSERT INTO AFW_ADSYNC_QUERY (PROJECT_ID, SENTENCE, DESTINATION_TABLE) VALUES (i_project_id, i_sentence, i_destination_table);
    SET io_query_id = LAST_INSERT_ID();
  ELSEIF i_operation = 'U' AND i_option = 'A' THEN
    UPDATE AFW_ADSYNC_QUERY SET SENTENCE = i_sentence, PARAMETRIZED = 0 WHERE ID = io_query_id;
  ELSEIF i_operation = 'I' AND i_option = 'B' THEN
    INSERT INTO AFW_ADSYNC_QUERY_PARAM (QUERY_ID, NAME, TYPE, PRESICION, LENGTH, SOURCE_FIELD)
    VALUES (io_query_id, i_name, i_type, i_presicion, i_length, i_source_field);
    SET io_param_id = LAST_INSERT_ID();
  ELSEIF i_operation = 'U' AND i_option = 'B' THEN
    UPDATE AFW_ADSYNC_QUERY_PARAM SET NAME = i_name, TYPE = i_type, PRESICION = i_presicion, LENGTH = i_length,
      SOURCE_FIELD = i_source_field WHERE ID = io_param_id;
  ELSEIF i_operation = 'U' AND i_option = 'C' THEN
    UPDATE AFW_ADSYNC_QUERY SET PARAMETRIZED = 1,
      PARAMS = (SELECT GROUP_CONCAT(NAME ORDER BY ID) FROM AFW_ADSYNC_QUERY_PARAM WHERE QUERY_ID = io_query_id),
      PARAM_COUNT = (SELECT COUNT(*) FROM AFW_ADSYNC_QUERY_PARAM WHERE QUERY_ID = io_query_id)
    WHERE ID = io_query_id;
  ELSEIF i_operation = 'D' AND i_option = 'A' THEN
    DELETE FROM AFW_ADSYNC_QUERY_PARAM WHERE QUERY_ID IN (SELECT ID FROM AFW_ADSYNC_QUERY WHERE PROJECT_ID = i_project_id);
    DELETE FROM AFW_ADSYNC_QUERY WHERE PROJECT_ID = i_project_id;
  END IF;
END //

-- Runs a company query for one user (p0): its named parameters (@name or :name, listed in i_params)
-- take the values p1..p4, and the company ids it selects become the user's rows in i_dest_table.
DROP PROCEDURE IF EXISTS PRC_AFW_ADSYNC_QUERY_EXECUTOR //
CREATE PROCEDURE PRC_AFW_ADSYNC_QUERY_EXECUTOR(
  IN i_query_id INT, IN p0 VARCHAR(255), IN p1 VARCHAR(255), IN p2 VARCHAR(255), IN p3 VARCHAR(255),
  IN p4 VARCHAR(255), IN i_sentence TEXT, IN i_params VARCHAR(255), IN i_dest_table VARCHAR(100), IN i_param_count INT)
BEGIN
  DECLARE v_sql TEXT DEFAULT i_sentence;
  DECLARE v_index INT DEFAULT 1;
  DECLARE v_name VARCHAR(50);
  WHILE v_index <= IFNULL(i_param_count, 0) DO
    SET v_name = SUBSTRING_INDEX(SUBSTRING_INDEX(i_params, ',', v_index), ',', -1);
    SET v_sql = REPLACE(REPLACE(v_sql, CONCAT('@', v_name), '?'), CONCAT(':', v_name), '?');
    SET v_index = v_index + 1;
  END WHILE;
  SET @user_id = p0, @p1 = p1, @p2 = p2, @p3 = p3, @p4 = p4;
  SET @sql = CONCAT('DELETE FROM ', i_dest_table, ' WHERE USER_ID = ?');
  PREPARE stmt FROM @sql; EXECUTE stmt USING @user_id; DEALLOCATE PREPARE stmt;
  SET @sql = CONCAT('INSERT INTO ', i_dest_table, ' (USER_ID, VENDOR_ID) SELECT ?, Q.* FROM (', v_sql, ') Q');
  PREPARE stmt FROM @sql;
  CASE IFNULL(i_param_count, 0)
    WHEN 0 THEN EXECUTE stmt USING @user_id;
    WHEN 1 THEN EXECUTE stmt USING @user_id, @p1;
    WHEN 2 THEN EXECUTE stmt USING @user_id, @p1, @p2;
    WHEN 3 THEN EXECUTE stmt USING @user_id, @p1, @p2, @p3;
    ELSE EXECUTE stmt USING @user_id, @p1, @p2, @p3, @p4;
  END CASE;
  DEALLOCATE PREPARE stmt;
END //

-- Values of the user fields a database filter can use (DBFieldsFilter): A departments,
-- B countries, C cities, D companies, E charges, F profiles, G user names; H checks a filter.
DROP PROCEDURE IF EXISTS PRC_AFW_ADS_FIELDSFILTER //
CREATE PROCEDURE PRC_AFW_ADS_FIELDSFILTER(
  IN i_operation VARCHAR(1), IN i_option VARCHAR(1), IN i_filter TEXT, OUT o_err_cod INT, OUT o_err_msg VARCHAR(255))
BEGIN
  SET o_err_cod = 0, o_err_msg = '';
  CASE i_option
    WHEN 'A' THEN SELECT CODDEPTO AS fl_int_id, NOMDEPTO AS fl_str_Description FROM DEPARTMENTS ORDER BY NOMDEPTO;
    WHEN 'B' THEN SELECT ID AS fl_int_id, DESCRIPTION AS fl_str_Description FROM COUNTRIES ORDER BY DESCRIPTION;
    WHEN 'C' THEN SELECT ID AS fl_int_id, DESCRIPTION AS fl_str_Description FROM CITIES ORDER BY DESCRIPTION;
    WHEN 'D' THEN SELECT ID AS fl_int_id, DESCRIPTION AS fl_str_Description FROM COMPANIES ORDER BY DESCRIPTION;
    WHEN 'E' THEN SELECT CHA_ID AS fl_int_id, CHA_DESCRIPTION AS fl_str_Description FROM CHARGES_CATALOG ORDER BY CHA_DESCRIPTION;
    WHEN 'F' THEN SELECT CODPERFIL AS fl_int_id, NOMPERFIL AS fl_str_Description FROM PROFILES ORDER BY NOMPERFIL;
    WHEN 'G' THEN SELECT CODUSUARIO AS fl_int_id, USERNAME AS fl_str_Description FROM USERS ORDER BY USERNAME;
    WHEN 'H' THEN
      -- The filter is SQL text; a bad one fails here and the caller reads that as invalid.
      SET @sql = CONCAT('SELECT COUNT(*) AS fl_int_id FROM USERS U LEFT JOIN DEPARTMENTS DEPTO ON DEPTO.CODDEPTO = U.CODDEPTO
        LEFT JOIN CITIES CITY ON CITY.ID = U.CITY_ID LEFT JOIN COUNTRIES COUNTRY ON COUNTRY.ID = U.COUNTRY_ID
        LEFT JOIN COMPANIES COMPANY ON COMPANY.ID = U.COMPANY_ID LEFT JOIN CHARGES_CATALOG CHARGES ON CHARGES.CHA_ID = U.CHARGE_ID
        LEFT JOIN PROFILES ON PROFILES.CODPERFIL = U.CODPERFIL', IF(TRIM(IFNULL(i_filter, '')) = '', '', CONCAT(' WHERE (', i_filter, ')')));
      PREPARE stmt FROM @sql; EXECUTE stmt; DEALLOCATE PREPARE stmt;
  END CASE;
END //

DELIMITER ;
