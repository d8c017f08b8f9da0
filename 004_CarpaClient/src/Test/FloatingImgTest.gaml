<Form xmlns:cc="CarpaClient.Controls">
  <cc:MarkerControl Name="markercontrol" />
  <Button Name="ceshi" />
  <cc:FloatingImgControl Name="floatname" />
</Form>
