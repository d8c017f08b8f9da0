<Form>
  <HiddenField Name="UserID" />
  <Button Name="btnCOMMISSIONSTOCKSTART" Text="doIniCSWS" />
</Form>
