<Form>
  <TextEdit Name="tpower" DataField="tpower" />
  <Button Name="btnOK" Text="doOK" />
</Form>
