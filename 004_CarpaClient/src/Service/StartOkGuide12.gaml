<Form>
  <HiddenField Name="UserID" />
  <Button Name="btnCOMMISSIONSTOCKSTART" Text="往来单位-期初金额" />
</Form>
