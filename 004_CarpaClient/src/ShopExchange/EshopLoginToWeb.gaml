<Form>
  <Button Name="btnPre" Text="doPre" />
  <Button Name="__button1" Text="login" />
  <Button Name="btnNext" Text="doNext" />
</Form>
