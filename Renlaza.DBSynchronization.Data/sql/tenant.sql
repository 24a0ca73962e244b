-- Catalogs of a tenant database: profiles, projects and help-desk vendors (companies).
INSERT IGNORE INTO PROFILES (CODPERFIL, NOMPERFIL) VALUES (1, 'Usuario final'), (2, 'Especialista');
INSERT IGNORE INTO PROJECTS (FL_INT_ID, FL_STR_PROJECT_NAME) VALUES (1, 'Mesa de ayuda'), (2, 'Cambios');
INSERT IGNORE INTO ASDK_VENDOR (VENDOR_ID, COMPANY, STATE) VALUES (10, 'Renlaza', 1), (11, 'Acme', 1), (12, 'Old Corp', 0);
