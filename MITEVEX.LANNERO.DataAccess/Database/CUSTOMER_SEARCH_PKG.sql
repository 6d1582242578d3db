-- Package CUSTOMER_SEARCH_PKG: customers (branch search by name or account) and their main account users.
CREATE DATABASE IF NOT EXISTS CUSTOMER_SEARCH_PKG;
DELIMITER //
-- p_web_only = 1 keeps the customers that have a login. p_app_id and p_user_id (the searching
-- branch user) do not narrow the search.
CREATE OR REPLACE PROCEDURE CUSTOMER_SEARCH_PKG.CustomerSearch(IN p_search VARCHAR(200), IN p_app_id INT, IN p_user_id BINARY(16), IN p_web_only INT)
BEGIN
  SELECT c.account_number, c.facility_code, c.name, c.address_1, c.address_2, c.city, c.web_customer_type, c.cust_key,
         u.username, lu.userid IS NOT NULL AS haslogin, lu.userid
    FROM LANNERO.customers c
    LEFT JOIN LANNERO.lannero_users lu ON lu.cust_key = c.cust_key AND lu.userid = lu.parent_userid
    LEFT JOIN LANNERO.ora_aspnet_users u ON u.userid = lu.userid
   WHERE (c.name LIKE CONCAT('%', p_search, '%') OR c.account_number = p_search)
     AND (COALESCE(p_web_only, 0) = 0 OR lu.userid IS NOT NULL)
   ORDER BY c.name;
END//
-- Main account users of the application whose login, name, company or e-mail contains the text.
CREATE OR REPLACE PROCEDURE CUSTOMER_SEARCH_PKG.GlobalCustomerSearch(IN p_search VARCHAR(200), IN p_application_name VARCHAR(256))
BEGIN
  SELECT lu.first_name, lu.last_name, lu.company_name AS name, m.email, u.username, u.userid
    FROM LANNERO.lannero_users lu
    JOIN LANNERO.ora_aspnet_users u ON u.userid = lu.userid
    JOIN LANNERO.ora_aspnet_membership m ON m.userid = lu.userid
    JOIN LANNERO.ora_aspnet_applications a ON a.applicationid = u.applicationid
   WHERE lu.userid = lu.parent_userid AND a.applicationname = p_application_name
     AND CONCAT_WS(' ', u.username, lu.first_name, lu.last_name, lu.company_name, m.email) LIKE CONCAT('%', p_search, '%')
   ORDER BY lu.company_name;
END//
CREATE OR REPLACE PROCEDURE CUSTOMER_SEARCH_PKG.GetCustomerAddress(IN p_customer VARCHAR(50))
BEGIN
  SELECT c.account_number AS accountnumber, c.address_1 AS address1, c.address_2 AS address2, c.city, c.country, c.cust_key, m.email,
         c.fax_number AS faxnumber, c.name, c.phone_number AS phonenumber, c.state, lu.userid, c.zip
    FROM LANNERO.customers c
    LEFT JOIN LANNERO.lannero_users lu ON lu.cust_key = c.cust_key AND lu.userid = lu.parent_userid
    LEFT JOIN LANNERO.ora_aspnet_membership m ON m.userid = lu.userid
   WHERE c.cust_key = p_customer;
END//
CREATE OR REPLACE PROCEDURE CUSTOMER_SEARCH_PKG.GetCustomerAddressById(IN p_customer_userid BINARY(16))
BEGIN
  SELECT c.address_1 AS address1, c.address_2 AS address2, c.city, c.cust_key, c.name, c.state, c.zip, lu.userid, u.username
    FROM LANNERO.lannero_users lu
    JOIN LANNERO.customers c ON c.cust_key = lu.cust_key
    JOIN LANNERO.ora_aspnet_users u ON u.userid = lu.userid
   WHERE lu.userid = p_customer_userid;
END//
DELIMITER ;
