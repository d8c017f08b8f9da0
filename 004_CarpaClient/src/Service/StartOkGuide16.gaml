<Form>
  <Button Name="btnSTART" Text="doStart" />
</Form>
