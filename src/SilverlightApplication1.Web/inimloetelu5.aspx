<%@ Page Language="C#" ContentType="text/xml" %>
<inimesed>
  <isik><x>50</x><y>80</y></isik>
  <isik><x>120</x><y>40</y></isik>
  <isik><x>200</x><y>150</y></isik>
</inimesed>
