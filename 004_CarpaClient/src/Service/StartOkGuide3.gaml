<Form>
  <Button Name="btnPtype" Text="doPtype" />
</Form>
